/*
 * Moves the current table bag from the dog's hand onto the track. InitBag must run first, taking
 * the bag from the BagsController1 service. SetBagChildToDogsHand then parents the bag to the
 * hand. SetBagChildToTrackAndMoveAndSortingLogic reparents it to the track, mirrors and raises it,
 * tweens it into place, draws it on the Interface layer and hides the controller's BagItem.
 */
using DG.Tweening;
using ServiceLocator;
using UnityEngine;

namespace XRay
{
    public class DogTakeBagEvents : MonoBehaviour
    {
        [SerializeField]
        private Transform transformOfDogsHand;

        [SerializeField]
        private Transform transformOfTrack;

        private GameObject bagFromTable;

        public DogTakeBagEvents() { }

        public void InitBag()
        {
            this.bagFromTable = Services.Instanсe.Get<BagsController1>().GetCurrentBagFromTable();
        }

        public void SetBagChildToDogsHand()
        {
            this.bagFromTable.transform.SetParent(transformOfDogsHand);
        }

        public void SetBagChildToTrackAndMoveAndSortingLogic()
        {
            this.bagFromTable.transform.SetParent(transformOfTrack);

            // Negating x mirrors the bag horizontally relative to its new parent.
            this.bagFromTable.transform.localScale = new Vector3(-this.bagFromTable.transform.localScale.x, this.bagFromTable.transform.localScale.y, this.bagFromTable.transform.localScale.z);

            this.bagFromTable.transform.localPosition += new Vector3(0, 0.6f, 0);

            LogicOfBagRotationAndMoving();

            LogicOfSpritesRenderOfBagChangLayerAndOrder();

            LogicOfBagInXrayMakeNotActive();
        }

        private void LogicOfBagRotationAndMoving()
        {
            AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum type = Services.Instanсe.Get<BagsController1>().GetTypeOfBags();

            // Both tweens last 0.4 seconds and start together; DOMove targets a world position at
            // height 0.7 for Normal bags and 1.5 for every other type.
            this.bagFromTable.transform.DORotate(new Vector3(0, 0, 270), .4f);

            if (type == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                this.bagFromTable.transform.DOMove(new Vector3(6, 0.7f, 0), .4f);
            }
            else
            {
                this.bagFromTable.transform.DOMove(new Vector3(6, 1.5f, 0), .4f);
            }
        }

        private void LogicOfSpritesRenderOfBagChangLayerAndOrder()
        {
            // Only the first child's SpriteRenderer is changed, so the bag needs a first child
            // that holds one.
            SpriteRenderer renderer = this.bagFromTable.transform.GetChild(0).GetComponent<SpriteRenderer>();
            renderer.sortingLayerName = "Interface";
            renderer.sortingOrder = 1;
        }

        private void LogicOfBagInXrayMakeNotActive()
        {
            BagsController1 bagController = Services.Instanсe.Get<BagsController1>();
            bagController.BagItem.SetActive(false);
        }
    }
}

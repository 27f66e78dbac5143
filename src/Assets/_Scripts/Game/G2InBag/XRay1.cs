/*
 * Drives the scanner: Awake builds the quest maker, and QuestInit hands each new bag to it. Scan
 * flickers the lamp and shadow for one second, then raises events that start the hint timers. The
 * drop methods check a released item against the bag's remaining image indexes. A matched slot has
 * its child hidden and its index set to -1, so a bag is finished once no index is zero or above.
 * Other parts are reached only through EventsManager1 string events and SoundManager1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets._Scripts.Game.G2InBag;
using System.Linq;

namespace Assets._Scripts.Game.G2InBag
{
    internal class XRay1: MonoBehaviour
    {
        private const int startOfCoordinateX = 0;
        [SerializeField] private SpriteRenderer screenSpriteRenderer;
        [SerializeField] private GameObject bag;
        [SerializeField] private GameObject test;
        private IQuestMaker1 questMaker;
        private GamesWithBags.BagOnTrack currentBag;

        public SpriteRenderer Shadow;
        public AnimationCurve Curve;
        public List<Sprite> SpritesInMachine;
        public List<Sprite> BagSprites;
        public GameObject Bag;
        public SpriteRenderer Lamp;

        private bool isTwoPlusChosen;

        private void Awake()
        {
            questMaker = new QuestMaker1(Bag, bag, BagSprites, SpritesInMachine);
            // Read once here; a later change in the container is not seen by this instance.
            isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
        }

        public void Scan()
        {
            UnityEngine.Debug.Log("bag on scan");
            EventsManager1.Instance.TriggerEvent("GameController->SetisCanPeppaTalkUseArrowsToTrue");
            EventsManager1.Instance.TriggerEvent("GameController->SetTimerToZerro");
            StartCoroutine(_Scan());
        }

        private IEnumerator _Scan()
        {
            SoundManager1.Instanse.SoundPlay("ScanerOn");
            float timeOut = Time.time + 1f;
            while (timeOut > Time.time)
            {
                // Lamp and shadow share one alpha per frame, taken from Curve at a random point
                // between 0 and 1.
                Shadow.color = Lamp.color = 
                    new Color(1, 1, 1, Curve.Evaluate(Random.value));
                yield return null;
            }
            Shadow.color = new Color(1, 1, 1, 0);
            Lamp.color = UnityEngine.Color.white;
            StopAllCoroutines();
            EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->StartInvoke");
            EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->StartTimerCarutine");

            EventsManager1.Instance.TriggerEvent("GameController->ChangeIsCanTapToTrue");
            yield return new WaitForSeconds(.2f);
            SoundManager1.Instanse.SoundPlay("ScanerOff");
            
        }

        public void XRayOff()
        {
            Lamp.color = new Color(1, 1, 1, 0);
            Shadow.color = new Color(1, 1, 1, 1);
        }

        public void QuestInit(GamesWithBags.BagOnTrack bagItem)
        {
            currentBag = bagItem;
            questMaker.QuestInit(bagItem);
        }

        /// <summary>
        /// Returns 0 if the item isn't in the bag, -1 if it matched but items remain, and 1 if it
        /// was the last. Example: indexes {3, 7} and SpriteId 3 hide child 0 and leave {-1, 7}, so
        /// -1; then SpriteId 7 leaves {-1, -1}, so 1. Every slot holding the id is cleared, so a
        /// repeated id goes in one drop.
        /// </summary>
        private int CompareWith(Item1 item)
        {
            if(!currentBag.imageIndexes.Contains(item.SpriteId))
            {
                return 0;
            }

            for (int i = 0; i < currentBag.ImageIndexes.Length; ++i)
            {
                if (currentBag.ImageIndexes[i] == item.SpriteId)
                {
                    if(isTwoPlusChosen)
                    {
                        EventsManager1.Instance.TriggerEvent("TwoPlusScaleCurrentItemController->RemoveFromList", item.SpriteId);
                    }
                    // Child i shows the sprite of slot i, as the quest maker set it, so the slot
                    // index picks the child to hide.
                    Bag.transform.GetChild(i).gameObject.SetActive(false);
                    currentBag.ImageIndexes[i] = -1;
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                    SoundManager1.Instanse.Play("KeepGoing");
                }
            }

            if (currentBag.ImageIndexes.Count(i => i >= 0) != default)
            {
                return -1;
            }
            return 1;
        }

        #region [ActionsForTwoPlus]
        public int DropItemForTwoPlus(Item1 item)
        {
            switch (CompareWith(item))
            {
                case -1:
                    break;
                case 0:
                    return 0;
                case 1:
                    return 1;
            }
            return -1;
        }
        #endregion

        public int DropItem(Item1 item)
        {
            // An item released 2 or more world units from the shadow returns 0, the same as a
            // wrong item.
            if(Vector3.Distance(Shadow.transform.position, item.transform.position) < 2f)
            {
                switch (CompareWith(item))
                {
                    case -1:
                        break;
                    case 0:
                        return 0;
                    case 1:
                        return 1;
                }
                return -1;
            }
            return 0;
        }
    }
}

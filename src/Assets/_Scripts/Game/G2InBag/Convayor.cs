/*
 * Shows the luggage-scanning stage: it picks a bag sprite, hides the bag under its parent, drops
 * it onto the conveyor, moves it and the tape to the X-ray shadow, and then accepts items. Awake
 * builds five size dictionaries keyed by colour name from serialized arrays and then drops the
 * arrays. InitBag must run after Start, because it uses the bag object created there. The bag must
 * also have a sprite before HideBag reads its bounds. The flag `_isCanAdd` opens after the scan
 * and closes when the conveyor leaves. AddItem handles drag mode and AddItemFotTwoPlus handles tap
 * mode; both report feedback through the event manager and sounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Assets._Scripts.Game.G1ChooseBag;
using UnityEngine;

namespace Assets._Scripts.Game.G2InBag
{
    class Convayor : Conveyor1
    {
        /// <summary>
        /// These five arrays feed the five size dictionaries in Awake and are set to null right
        /// after, so nothing can read them later in the object's life.
        /// </summary>
        [SerializeField] private HackContainerLikeDictionary[] largeBags;
        [SerializeField] private HackContainerLikeDictionary[] averageBags;
        [SerializeField] private HackContainerLikeDictionary[] normalBags;
        [SerializeField] private HackContainerLikeDictionary[] smallBags;
        [SerializeField] private HackContainerLikeDictionary[] smallerBags;
        /// <summary>
        /// The bag is moved to this object's world position when it drops onto the conveyor.
        /// </summary>
        [SerializeField] private GameObject poinOfRespount;
        public Dictionary<string, Sprite> largeBagsDictionary { get; private set; }
        public Dictionary<string, Sprite> avarageBagsDictionary { get; private set; }
        public Dictionary<string, Sprite> normalBagsDictionary { get; private set; }
        public Dictionary<string, Sprite> smallBagsDictionary { get; private set; }
        public Dictionary<string, Sprite> smallestBagsDictionary { get; private set; }

        /// <summary>
        /// Holds the two-plus item whose flying copy was started in the first branch of
        /// AddItemFotTwoPlus. It is cleared in that tween's completion, so a second tap during the
        /// tween takes the other branch.
        /// </summary>
        private Item1 itemCrutch2Plus;

        private List<Action> actionList;
        /// <summary>
        /// Copies whose fly tween has finished; StartGoBackItemSecond destroys them and empties the
        /// list.
        /// </summary>
        private List<GameObject> All;

        public XRay1 XRay;

        public Transform BagParent;

        private GameObject bag;

        private Vector3 tapeStartPos;

        private SpriteRenderer spriteOfBag;

        /// <summary>
        /// Becomes true once the bag reaches the scanner and XRay.Scan has run, and false when
        /// _ConveyorGo starts. AddItem rejects every drop while it is false.
        /// </summary>
        private bool _isCanAdd;

        protected override void Awake()
        {
            base.Awake();

            // The order matters: the dictionaries must exist before FillingDictionaries adds to
            // them, and the arrays may only be nulled after they have been copied.
            InitDict();
            FillingDictionaries();
            NullArrays();

            actionList = new List<Action>();
            All = new List<GameObject>();

        }

        void Start()
        {
            // The bag is built in Start rather than Awake. GameController waits one frame before
            // calling InitBag, so this object exists by then.
            bag = new GameObject("bug", typeof(SpriteRenderer));
            spriteOfBag = bag.GetComponent<SpriteRenderer>();
            spriteOfBag.sortingLayerName = "Interface";
            // The tape returns to this position at the end of each _ConveyorGo, so its offset
            // never builds up across bags.
            tapeStartPos = Tape.position;
        }

        public void InitBag(GamesWithBags.BagOnTrack bagItem)
        {
            // The sprite is set first because HideBag reads its bounds; a null sprite there would
            // throw.
            LogicOfSpritesSetting(bagItem);
            LogicOfMarkContainerAsActive(bagItem);
            XRay.QuestInit(bagItem);
            HideBag();
        }

        private void HideBag()
        {
            bag.transform.parent = BagParent;
            var sprite = bag.GetComponent<SpriteRenderer>().sprite;
            // Hides the bag below its parent by half its width and nearly its full height. For
            // example, a sprite 2 by 1.5 units gives a local position of (-1, -1.2).
            bag.transform.localPosition = new Vector3(-sprite.bounds.size.x / 2, -sprite.bounds.size.y + 0.3f);
            // The negative order draws the bag behind the other sprites until BagOnConveyor raises
            // it to 1.
            bag.GetComponent<SpriteRenderer>().sortingOrder = -10;
        }

        public void BagOnConveyor()
        {
            Debug.Log("BagOnConveyor");
            bag.GetComponent<SpriteRenderer>().sortingOrder = 1;
            StartCoroutine(_BagOnConveyor());
        }

        private IEnumerator _BagOnConveyor()
        {
            Debug.Log("BagOnConveyorCatunina");
            // The bag is placed at the drop point, and one frame passes before it starts moving.
            bag.transform.position = poinOfRespount.transform.position;
            yield return null;
            BagGoToXray();
        }

        private void BagGoToXray()
        {
            Debug.Log("bag to x ray");
            StartCoroutine(_BagGoToXray());
        }

        private IEnumerator _BagGoToXray()
        {
            Debug.Log("bag to x ray carutina");
            // The bag is reparented to the conveyor, and its rotation and scale are reset to
            // identity before it moves.
            bag.transform.parent = transform;
            bag.transform.eulerAngles = Vector3.zero;
            bag.transform.localScale = Vector3.one;
            Vector3 targetPos = new Vector3(XRay.Shadow.transform.position.x, bag.transform.position.y, bag.transform.position.z);
            // The tape target is shifted by the bag's travel distance. Both move with the same
            // Speed through MoveTowards, so they arrive together; a bag 4 units from the shadow
            // moves the tape 4 units too.
            Vector3 tapeTargetPos = new Vector3(Tape.position.x + Vector3.Distance(targetPos, bag.transform.position), Tape.position.y, Tape.position.z);
            while (Vector3.Distance(bag.transform.position, targetPos) > 0.01f)
            {
                bag.transform.position = Vector3.MoveTowards(bag.transform.position, targetPos, Speed * Time.deltaTime);
                Tape.position = Vector3.MoveTowards(Tape.position, tapeTargetPos, Speed * Time.deltaTime);
                yield return null;
            }
            // The bag snaps onto the exact target to remove the 0.01 tolerance, and only then is
            // it scanned and opened for items.
            bag.transform.position = targetPos;
            XRay.Scan();
            _isCanAdd = true;
        }

        public void ResetItems(IEnumerable<Item1> items)
        {
            _items.Clear();

            foreach (var item in items)
            {
                _items.Add(item);
            }

            RevetPos();
        }

        public bool AddItem(Item1 item)
        {
            // Drops made before the scan finishes, or after the conveyor leaves, are refused
            // without any sound or event.
            if (!_isCanAdd) return false;

            int processedValue = XRay.DropItem(item);

            // A result of 0 from XRay.DropItem means the item was refused. Random.Range(0, 2)
            // returns 0 or 1, which picks one of two hint voices.
            if (processedValue == 0)
            {
                EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                int idx = UnityEngine.Random.Range(0, 2);

                if (idx == 0)
                {
                    SoundManager.Instanse.Play("TryOnceMore");
                }
                else
                {
                    SoundManager.Instanse.Play("UseTheAsrrows");
                }

                return false;
            }

            // Any nonzero result keeps the item. Only a result of 1 also plays praise and sends
            // the bag away. Any other nonzero value just puts the item in the bag.
            _items.Remove(item);

            if (processedValue == 1)
            {
                EventsManager1.Instance.TriggerEvent("GameController->SetisCanPeppaTalkUseArrowsToFalse");
                int idx = UnityEngine.Random.Range(0, 2);

                if (idx == 0)
                {
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                    SoundManager.Instanse.Play("Excellent");
                }
                else
                {
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                    SoundManager.Instanse.Play("Well Done");
                }

                // ConveyorGo is started before item.ToBag, so the bag begins leaving in the same
                // frame the last item is accepted.
                ConveyorGo();
            }
            item.ToBag();
            return true;

        }


        public bool AddItemFotTwoPlus(Item1 item)
        {
            // In tap mode the _isCanAdd gate is not used; only items already on the conveyor are
            // refused.
            if (item.IsOnConveyor) return false;

            int processedValue = XRay.DropItemForTwoPlus(item);

            // While a voice clip whose name contains "Try once" is still playing, the tap is
            // refused.
            if (SoundManager.Instanse.VoicePlayer.clip.name.Contains("Try once") && SoundManager.Instanse.IsPlaying())
            {
                Debug.Log("here");
                return false;
            }

            if (processedValue == 0)
            {
                if (!SoundManager.Instanse.IsPlaying())
                {
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                    SoundManager.Instanse.Play("TryOnceMore");
                }
                return false;
            }

            Debug.Log("here");

            // A sprite-only copy of the item is made at the item's local transform, using
            // StartScale. It flies to world point (-0.5, -0.7, 0) in 0.3 s and is destroyed 0.3 s
            // after arriving. The real item is not moved here.
            if (itemCrutch2Plus == null)
            {
                itemCrutch2Plus = item;
                var iloveThisProject = new GameObject("IloveThisProject");

                var spriteRenderer = iloveThisProject.AddComponent<SpriteRenderer>();

                spriteRenderer.sprite = itemCrutch2Plus.GetComponent<SpriteRenderer>().sprite;
                spriteRenderer.sortingOrder = itemCrutch2Plus.GetComponent<SpriteRenderer>().sortingOrder;
                spriteRenderer.sortingLayerID = itemCrutch2Plus.GetComponent<SpriteRenderer>().sortingLayerID;


                iloveThisProject.transform.SetParent(itemCrutch2Plus.transform.parent);
                iloveThisProject.transform.localPosition = itemCrutch2Plus.transform.localPosition;
                iloveThisProject.transform.localScale = itemCrutch2Plus.StartScale;
                iloveThisProject.transform.localRotation = itemCrutch2Plus.transform.localRotation;


                iloveThisProject.transform.DOMove(new Vector3(-0.5f, -0.7f, 0), 0.3f)
                    .OnComplete(() =>
                    {
                        All.Add(iloveThisProject);
                        // Invoke and the later Invoke("ConveyorGo") look up methods by name as
                        // strings, so renaming those methods silently breaks these calls.
                        Invoke("StartGoBackItemSecond", 0.3f);
                        itemCrutch2Plus = null;
                    });
            }
            else
            {
                var iloveThisProject = new GameObject("IloveThisProject");
                var spriteRenderer = iloveThisProject.AddComponent<SpriteRenderer>();

                spriteRenderer.sprite = item.GetComponent<SpriteRenderer>().sprite;
                spriteRenderer.sortingOrder = item.GetComponent<SpriteRenderer>().sortingOrder;
                spriteRenderer.sortingLayerID = item.GetComponent<SpriteRenderer>().sortingLayerID;

                iloveThisProject.transform.SetParent(item.transform.parent);
                iloveThisProject.transform.localPosition = item.transform.localPosition;
                iloveThisProject.transform.localScale = item.StartScale;
                iloveThisProject.transform.localRotation = item.transform.localRotation;


                iloveThisProject.transform.DOMove(new Vector3(-0.5f, -0.7f, 0), 0.3f)
                    .OnComplete(() =>
                    {
                        All.Add(iloveThisProject);
                        Invoke("StartGoBackItemSecond", 0.3f);
                    });
            }

            // The arrow controller is told to drop this item's SpriteId from its container before
            // the item leaves _items.
            EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->RemoveFromContainerId", item.SpriteId);
            _items.Remove(item);

            // A result of 1 ends the bag: the arrow controller is stopped and taps are disabled.
            // The bag leaves after 1.1 s, which leaves time for the praise voice to start.
            if (processedValue == 1)
            {
                int idx = UnityEngine.Random.Range(0, 2);

                if (idx == 0)
                {
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                    SoundManager.Instanse.Play("Excellent");
                }
                else
                {
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                    SoundManager.Instanse.Play("Well Done");
                }

                EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->StopInvoke");
                EventsManager1.Instance.TriggerEvent("GameController->ChangeIsCanTapToFalse");
                EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->StopCarutines");
                Invoke("ConveyorGo", 1.1f);
            }
            return true;
        }

        protected override IEnumerator _ConveyorGo()
        {
            XRay.XRayOff();
            // Closing the gate first stops any drop from being accepted while the bag is leaving.
            _isCanAdd = false;
            
            // The target x mirrors the screen's left-edge world x and adds 5. With the camera
            // centred on x = 0 and a left edge at -8.9, the bag goes to x = 13.9, off screen to
            // the right. The tape again travels the same distance alongside it.
            Vector3 targetPos = new Vector3(-Camera.main.ScreenToWorldPoint(Vector3.zero).x + 5, bag.transform.position.y, bag.transform.position.z);
            Vector3 tapeTargetPos = new Vector3(Tape.position.x + Vector3.Distance(targetPos, bag.transform.position), Tape.position.y, Tape.position.z);
            while (Vector3.Distance(bag.transform.position, targetPos) > 0.01f)
            {
                bag.transform.position = Vector3.MoveTowards(bag.transform.position, targetPos, Speed * Time.deltaTime);
                Tape.position = Vector3.MoveTowards(Tape.position, tapeTargetPos, Speed * Time.deltaTime);
                yield return null;
            }

            bag.transform.position = targetPos;
            Tape.position = tapeStartPos;
            // ConveyorStop is the hand-off point; GameController subscribes NewQuest to
            // OnStopConveyor to load the next bag.
            ConveyorStop();
        }

        private void InitDict()
        {
            largeBagsDictionary = new Dictionary<string, Sprite>();
            avarageBagsDictionary = new Dictionary<string, Sprite>();
            normalBagsDictionary = new Dictionary<string, Sprite>();
            smallBagsDictionary = new Dictionary<string, Sprite>();
            smallestBagsDictionary = new Dictionary<string, Sprite>();
        }

        private void FillingDictionaries()
        {
            FillDict(largeBags, largeBagsDictionary);
            FillDict(averageBags, avarageBagsDictionary);
            FillDict(normalBags, normalBagsDictionary);
            FillDict(smallBags, smallBagsDictionary);
            FillDict(smallerBags, smallestBagsDictionary);
        }

        private void NullArrays()
        {
            largeBags = null;
            averageBags = null;
            normalBags = null;
            smallBags = null;
            smallerBags = null;
        }

        private void LogicOfSpritesSetting(GamesWithBags.BagOnTrack bagItem)
        {
            if (bagItem.typeOfBag == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Average)
            {
                // The keys are the enum names from collor.ToString(), so inspector colour strings
                // must match those names exactly. A missing colour throws KeyNotFoundException,
                // and a size that matches no branch leaves the previous sprite.
                spriteOfBag.sprite = avarageBagsDictionary[bagItem.collor.ToString()];
            }

            if (bagItem.typeOfBag == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Large)
            {
                spriteOfBag.sprite = largeBagsDictionary[bagItem.collor.ToString()];
            }

            if (bagItem.typeOfBag == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                spriteOfBag.sprite = normalBagsDictionary[bagItem.collor.ToString()];
            }

            if (bagItem.typeOfBag == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Small)
            {
                spriteOfBag.sprite = smallBagsDictionary[bagItem.collor.ToString()];
            }

            if (bagItem.typeOfBag == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Smallest)
            {
                spriteOfBag.sprite = smallestBagsDictionary[bagItem.collor.ToString()];
            }
        }

        private void LogicOfMarkContainerAsActive(GamesWithBags.BagOnTrack bagItem)
        {
            // Each image index is sent to both the arrow controller and the scale controller. If
            // the destroyed two-plus controllers never subscribed, nobody receives these events.
            for (int i = 0; i < bagItem.imageIndexes.Length; i++)
            {
                EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->MarkContainerAsActive", bagItem.imageIndexes[i]);
                EventsManager1.Instance.TriggerEvent("TwoPlusScaleCurrentItemController->SetNumberOfActiveItem", bagItem.imageIndexes[i]);
            }
        }

        private void FillDict(HackContainerLikeDictionary[] array, Dictionary<string, Sprite> dictionary)
        {
            // A null array leaves its dictionary empty. A colour listed twice makes Dictionary.Add
            // throw, which stops Awake partway.
            if (array != null)
                foreach (var hackObject in array)
                {
                    dictionary.Add(hackObject.collor, hackObject.sprite);
                }
        }

        private void StartGoBackItem()
        {
            // Runs each queued action in order and then clears the queue, so each action runs
            // once.
            for (int i = 0; i < actionList.Count; i++)
            {
                actionList[i]();
            }
            actionList.Clear();
        }

        private void StartGoBackItemSecond()
        {
            // Destroys every finished copy collected by the tween callbacks and empties the list
            // for the next taps.
            for (int i = 0; i < All.Count; i++)
            {
                Destroy(All[i]);
            }
            All.Clear();
        }

    }
}

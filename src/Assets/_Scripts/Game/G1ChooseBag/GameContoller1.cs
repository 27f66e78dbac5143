/*
 * Runs one round of the bag-choosing game. Start builds QuestCount random quests, copies them into
 * CrossSettings1.Quest, and wires the submit button, the quest panel and the conveyor events.
 * Update drags tagged items with the mouse and drops them on the conveyor, where Help pulses the
 * submit button once the conveyor matches the current quest. A correct submit starts the conveyor,
 * and its stop event loads the next quest into the chooser and the panel. When the list runs out,
 * the conveyor items are written into the last cloned quest and the menu is loaded; Escape also
 * returns to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FenveFen;
using UnityEngine;
using Assets._Scripts.All;

namespace Assets._Scripts.Game.G1ChooseBag
{
    public class GameContoller1 : MonoBehaviour {
        public Interface1 Interface;
        public List<Quest1> Quests;
        public int QuestCount = 3;
        /// <summary>
        /// Static, so it survives scene loads, which is why Start resets it to 0. It counts quests
        /// passed and, at the end, indexes the CrossSettings1 quest that receives the conveyor
        /// items.
        /// </summary>
        public static int CurrentQuest = 0;

        private Quest1 _curentQuest;
        private Item1 _item;
        private Vector3 _pos;
        /// <summary>
        /// Keeps the _Help loop running; Help clears it when the conveyor stops matching the quest.
        /// </summary>
        private bool _help;

        void Start () {
         
            if (SoundSourceCreator.SoundSource == null) {
            SoundSourceCreator.CreateSoundSource(); //Генерим объект с проигрывателем музыки
            }

            if (VoiceObjectCreator.VoiseSource == null) {
            VoiceObjectCreator.CreateVoiceSource(); //Генерим объект с проигрывателем голоса
            }

            CurrentQuest = 0;
		    Interface.ShowQuestButton.OnClick += Interface.QuestPanel.Show;
		    // Must run before Quests.First(), since it replaces Quests, including any list set in
		    // the inspector.
		    RandomQuestInit();
		    _curentQuest = Quests.First();
            
            //Hide quest panel
		    Interface.QuestPanel.Button.OnClick += Interface.QuestPanel.Hide;
			
			//Submit button init
			Interface.SubmitButton.OnClick += () =>
			    {
			        // Lock the button
			        Interface.SubmitButton.GetComponent<BoxCollider>().enabled = false;
			        
                    //Check items in conveyor
			        if (Interface.Conveyor.Items.Count(i => i.IsCorrectItem) != _curentQuest.Count ||//right item's count
			            Interface.Conveyor.Items.Count(i => !i.IsCorrectItem) != 0) //And all of them is right
			        {
			            // Wrong contents: the collider stays off for one second, then the
			            // coroutine turns it back on.
			            StartCoroutine(Interface._SubmitButtonEnabled(1));
			            return;
			        }



			        // On success the collider stays off until the conveyor's stop event re-enables
			        // it.
			        Interface.Conveyor.ConveyorGo();

			        try
			        {
			            // Calling First on an empty list throws InvalidOperationException, which
			            // the catch treats as game completion. CurrentQuest is not incremented
			            // then, so it still indexes the last quest. Example: with 3 quests, the
			            // third correct submit leaves CurrentQuest at 2.
			            Quests.Remove(_curentQuest);
			            _curentQuest = Quests.First();
			            CurrentQuest++;
			        }

			        catch
			        {
			            //Game complite
			            int i = 0;
			            // The match test above makes the item count equal that quest's Count, so
			            // each conveyor item overwrites one bag, in conveyor order.
			            foreach (var item in Interface.Conveyor.Items)
			            {
			                CrossSettings1.Quest[CurrentQuest].Bags[i].Color = item.Color;
			                CrossSettings1.Quest[CurrentQuest].Bags[i++].FormFactor = item.FormFactor;
			            }
			            StartCoroutine(_Win());
			        }
			    };


            //Conveyor's finally action
			Interface.Conveyor.OnStopConveyor += () =>
			    {
			        // Runs after ConveyorGo finishes, switching the chooser, the submit collider
			        // and the panel to the new _curentQuest.
			        Interface.Choser.InitItems(_curentQuest);
                    // Sets the collider to this controller's own enabled flag.
                    Interface.SubmitButton.GetComponent<BoxCollider>().enabled = enabled;
			        
			        Interface.QuestPanel.Init(_curentQuest);
                    Interface.QuestPanel.Show();
                };


            Interface.Choser.InitItems(_curentQuest);
            // The panel indexes these sprites in Init, so they are assigned before that call.
            Interface.QuestPanel.BagsSprites = Interface.Choser.BagSprites;
			Interface.QuestPanel.Init(_curentQuest);
        }




        /// <summary>
        /// Builds QuestCount quests. Each quest uses one random color for all its bags and holds 2
        /// to 5 bags, because integer Random.Range excludes the max.
        /// </summary>
        private void RandomQuestInit()
        {
            Quests = new List<Quest1>();
            for (int i = 0; i < QuestCount; i++) //random Quest.cs generation
            {
                Quest1 quest = new Quest1(UnityEngine.Random.Range(2, 6));
                Colors color = (Colors) UnityEngine.Random.Range(0, 5);

                // Capacity equals the count passed to the Quest1 constructor, so this adds exactly
                // Count bags.
                for (int j = 0; j < quest.Bags.Capacity; j++)
                {
                    Bag bag;
                    // Redraws until the form factor (cast from 0 to 4) is unused in this quest.
                    // With five values and at most five bags, a free one always exists. Example: a
                    // count of 3 might yield form factors 4, 0, 2.
                    do
                    {

                        bag = new Bag
                        {
                            Color = color,
                            FormFactor =  (FormFactor) UnityEngine.Random.Range(0, 5)
                        };
                    } while (quest.Bags.Count(b => b.Color == bag.Color && b.FormFactor == bag.FormFactor) != 0);

                    quest.Bags.Add(bag);
                }

                Quests.Add(quest);
            }

            //Из-за того как работает Clone, мы не можем просто клонировать и удалять из наших квеств, потому что
            //мы работаем именно с ними в Result. Поэтому мы сначала клонируем, а отдаем уже в глобальную переменную
            List<Quest1> result = Quests.Select(q => (Quest1) q.Clone()).ToList();	
            CrossSettings1.Quest = result;
        }



        /// <summary>
        /// Waits one second after the final submit before returning to the menu.
        /// </summary>
        private IEnumerator _Win()
        {
            yield return new WaitForSeconds(1);
            SceneLoader.Instance.SwitchToScene(Scenes.Menu);
        }



        void Update () {
            BagMove();
            //Exit
            if (Input.GetKey(KeyCode.Escape))
            {
                SceneLoader.Instance.SwitchToScene(Scenes.Menu);
            }

        }

        /// <summary>
        /// Mouse down picks a "Bag"-tagged collider within 500 units and remembers its position.
        /// Holding the button drags the item; releasing it either hands it to the conveyor or sends
        /// it back.
        /// </summary>
        private void BagMove()
        {
            //MouseDown
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = new RaycastHit();

                //On select
                if (Physics.Raycast(ray, out hit, 500) && hit.collider.CompareTag("Bag"))
                {
                    _item = hit.collider.gameObject.GetComponent<Item1>();
                    _item.Select();
                    
                    _pos = _item.transform.position;
                }
            }

            //MouseDrag && MouseUp
            else if (Input.GetMouseButton(0) && _item)
            {
                // Eases toward the cursor by 10 × deltaTime of the gap per frame. The Vector2
                // overload drops z, so the dragged item sits at z = 0.
                _item.transform.position = Vector2.Lerp(_item.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition), Time.deltaTime*10);
            }
            else if (Input.GetMouseButtonUp(0) && _item)
            {
                // On unselect
                _item.UnSelect();
                // Accepted items trigger the help check; rejected ones glide back to the position
                // saved on mouse down.
                if (Interface.Conveyor.AddItem(_item))
                {
                
                    Help();
                    //trying to add to conveyor, if not then item will return to its position
                }
                else _item.GoTo(_pos);
                // Clearing _item stops later drag frames from moving it.
                _item = null;
            }
        }

        /// <summary>
        /// Uses the same match test as the submit button: exactly Count correct items and no wrong
        /// ones.
        /// </summary>
        private void Help()
        {
            if (Interface.Conveyor.Items.Count(i => i.IsCorrectItem) != _curentQuest.Count ||//right item's count
			            Interface.Conveyor.Items.Count(i => !i.IsCorrectItem) != 0) //And all of them is right
            {
                _help = false;
                return;
            }
            StartCoroutine(_Help());
        }
        
        private IEnumerator _Help()
        {
            _help = true;
            var animator = Interface.SubmitButton.gameObject.GetComponent<Animator>();
            // Every 2 s the animator runs for 2 s. _help is checked before each pulse, so the loop
            // exits once it goes false.
            while (_help)
            {
                yield return new WaitForSeconds(2);
                if (!_help) break;
                animator.enabled = true;
                yield return new WaitForSeconds(2);
                animator.enabled = false;
                
            }
            // Restores the button scale that the animation may have left changed.
            animator.gameObject.transform.localScale = new Vector3(1, 1, 1);
            animator.enabled = false;
        }

    }
}

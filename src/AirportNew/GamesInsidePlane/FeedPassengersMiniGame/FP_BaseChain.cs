/*
 * Builds three sequences of timed steps for the feed-passengers scene, each an InsidePlaneChain
 * appended to a caller's list. The first two sequences change the food, show the table prompt,
 * give every passenger seat a wish and send the stewardess off; they differ only in their opening
 * phrase. The third sequence hides the prompts, thanks the passengers, moves the stewardess away
 * and loads the next level. Each step is a parameterless method that returns a float time, and
 * most steps are thin wrappers over the controller fields. The dialog steps share one enum
 * container, and the dialog selected on it persists between calls.
 */
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using FenveFen;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_BaseChain
    {
        private IFP_FoodController _foodController;
        private IFP_CloudPromptsController _cloudPromptController;
        private IFP_ChairController _chairController;
        private IDialogController _dialogController;
        private IFP_CharacterController _characterController;
        private ILoadLevelController _loadLevelController;
        /// <summary>
        /// Shared dialog selector passed to the dialog controller; the phrase steps set its dialog
        /// enum before starting, except PlayFirstPhrase, which plays whatever it currently holds.
        /// </summary>
        private FB_DialogEnumContainer _enumContainer;
        /// <summary>
        /// Its GetOffset value is added to each dialog duration that the phrase steps return.
        /// </summary>
        private Offset _offset;

        public FP_BaseChain()
        {

        }
        /// <summary>
        /// Initialize and fill first coroutine chain
        /// </summary>
        /// <param name="chainContainer"></param>
        private void InitAndFillFirstChain(List<AChainOfFunctions> chainContainer)
        {
            // Order matters: clicks are disabled before the food changes and are re-enabled only
            // after every seat has a wish, so a tap cannot reach a passenger whose wish is not yet
            // set.
            AChainOfFunctions chain = new InsidePlaneChain();
            chain.AddFunction(DelayAfterLoadScene);
            chain.AddFunction(TurnOfClikElem);
            chain.AddFunction(SetFood);
            chain.AddFunction(PlayFirstPhrase);
            // Controller methods are added directly as steps, so they must have the same
            // float-returning, parameterless shape as the local steps.
            chain.AddFunction(_foodController.ShowProductsOnTrolley);
            chain.AddFunction(ShowCloudUnderTableAndExchData);
            chain.AddFunction(HideCloudUnderTable);
            // Runs after the table prompt, so the wishes are drawn from the same table products
            // that were just shown.
            chain.AddFunction(SetWishProdutsToPassengers);
            chain.AddFunction(TurnOnClikElem);
            chain.AddFunction(ShowPassengersClouds);
            chain.AddFunction(_characterController.TakeStewardessHandOnTrolley);
            chain.AddFunction(_characterController.StartMoveStewardess);


            chainContainer.Add(chain);
        }
        /// <summary>
        /// Initialize and fill second coroutine chain
        /// </summary>
        /// <param name="chainContainer"></param>
        private void InitAndFillSecondChain(List<AChainOfFunctions> chainContainer)
        {
            // Identical to the first chain except for the phrase step, which selects the
            // product-change dialog.
            AChainOfFunctions chain = new InsidePlaneChain();
            chain.AddFunction(DelayAfterLoadScene);
            chain.AddFunction(TurnOfClikElem);
            chain.AddFunction(SetFood);
            chain.AddFunction(PlayChangerProductsPhrase);
            chain.AddFunction(_foodController.ShowProductsOnTrolley);
            chain.AddFunction(ShowCloudUnderTableAndExchData);
            chain.AddFunction(HideCloudUnderTable);
            chain.AddFunction(SetWishProdutsToPassengers);
            chain.AddFunction(TurnOnClikElem);
            chain.AddFunction(ShowPassengersClouds);
            chain.AddFunction(_characterController.TakeStewardessHandOnTrolley);
            chain.AddFunction(_characterController.StartMoveStewardess);


            chainContainer.Add(chain);
        }
        /// <summary>
        /// Initialize and fill thrid coroutine chain
        /// </summary>
        /// <param name="chainContainer"></param>
        private void InitAndFillThridChain(List<AChainOfFunctions> chainContainer)
        {
            // Closing sequence: the click lock and the hiding of the clouds come first, so no
            // passenger can be tapped while the stewardess leaves, and LoadNexLevel is the last
            // step.
            AChainOfFunctions chain = new InsidePlaneChain();
            chain.AddFunction(DelayAfterLoadScene);
            chain.AddFunction(TurnOfClikElem);
            chain.AddFunction(HidePassengerClouds);
            chain.AddFunction(_foodController.FadeProductsOnTrolley);
            chain.AddFunction(_characterController.TakeStewardessHandOffTrolley);
            chain.AddFunction(PlayThankPhrase);
            chain.AddFunction(_characterController.TakeStewardessHandOnTrolley);
            chain.AddFunction(_characterController.MoveStewardessOutOfCamera);
            chain.AddFunction(LoadNexLevel);
            chainContainer.Add(chain);
        }
        /// <summary>
        /// Delay after load scene
        /// </summary>
        /// <returns>Delay time</returns>
        private float DelayAfterLoadScene()
        {
            // All three chains open with this fixed 0.7 value.
            float time = 0.7f;
            return time;
        }
        /// <summary>
        /// Changes food products to new food
        /// </summary>
        /// <returns></returns>
        private float SetFood()
        {
            // Returns zero right after ChangeFoods.
            float time = 0;

            _foodController.ChangeFoods();
            return time;
        }
        /// <summary>
        /// Show cloud under the water meter and exchange the previously filled data in it
        /// </summary>
        /// <returns></returns>
        private float ShowCloudUnderTableAndExchData()
        {
            // Returns 5, the time value given to the table prompt before HideCloudUnderTable runs
            // as the next step.
            float time = 5;

            // The prompt content comes from the food controller's current table products, which
            // SetFood has just changed in both chains.
            List<FP_ProductsEnum> tableProducts = _foodController.GetEnumTableProducts();
            _cloudPromptController.SetProducts(tableProducts);
            _cloudPromptController.ShowCloudWithFood();
            return time;
        }
        /// <summary>
        /// Hide cloud that was undrer water meter
        /// </summary>
        /// <returns></returns>
        private float HideCloudUnderTable()
        {
            float time = 0.8f;
            _cloudPromptController.HideCloudWithFood();
            return time;
        }
        /// <summary>
        /// Hides clouds of passengers
        /// </summary>
        /// <returns></returns>
        private float HidePassengerClouds()
        {
            float time = 0;
            _cloudPromptController.HidePassengerClouds();
            return time;
        }
        /// <summary>
        /// Set wish to passengers, each passenger can have a same wish as other, if 5 and more passengers
        /// </summary>
        /// <returns></returns>
        private float SetWishProdutsToPassengers()
        {
            // setForProd holds the table products, setedProds collects one wish per seat, and
            // chairTapExers are the seat click elements in index order.
            List<FP_ProductsEnum> setForProd = _foodController.GetEnumTableProducts();
            List<FP_ProductsEnum> setedProds = new List<FP_ProductsEnum>();
            List<IFPClickElement> chairTapExers = _chairController.GetTapElements();
            int countOfPassengers = chairTapExers.Count;
            FP_ProductsEnum currentProd;
            float time = 0;

            // Exclusive upper bound for the random enum draw below, so the drawn values run from 1
            // to 11.
            int minEnumDig = 12;

            for (int i = 0; i < countOfPassengers; i++)
            {
                // Seats up to the number of table products get those products in order; for
                // example, with table products A, B, C and five seats, seats 0 to 2 take A, B and
                // C.
                if (i < setForProd.Count)
                {
                    currentProd = setForProd[i];
                    setedProds.Add(currentProd);
                }
                else if (i == setForProd.Count)
                {
                    currentProd = setForProd[UnityEngine.Random.Range(0, setForProd.Count)];
                    setedProds.Add(currentProd);
                }
                else
                {
                    // Every further seat keeps drawing random enum values until it gets one not
                    // yet in setedProds, so seat 4 in the example gets a value from 1 to 11 other
                    // than those already chosen.
                    while (true)
                    {
                        currentProd = (FP_ProductsEnum)UnityEngine.Random.Range(1, minEnumDig);
                        if (!setedProds.Contains(currentProd) == true)
                        {
                            setedProds.Add(currentProd);
                            break;
                        }
                    }
                }
            }

            // Shuffling spreads the table products and the repeated one across random seats. The
            // loop below assigns by position, so it relies on the shuffled list still holding
            // exactly one entry per seat.
            setedProds = Utils.Shuffle(setedProds);
            for (int i = 0; i < setedProds.Count; i++)
            {
                chairTapExers[i].SetWish(setedProds[i]);
            }
            _cloudPromptController.HideCloudWithFood();
            return time;
        }
        /// <summary>
        /// Turn on all passengers for touch
        /// </summary>
        /// <returns></returns>
        private float TurnOnClikElem()
        {
            float time = 0;
            List<IFPClickElement> tapElems = _chairController.GetTapElements();
            for (int i = 0; i < tapElems.Count; i++)
            {
                // ChangeIsCanClik(true) lets AFPClickElement.OnPointerDown forward the next tap to
                // the tap controller, and that handler clears the flag again after one tap.
                tapElems[i].ChangeIsCanClik(true);
            }
            return time;
        }
        /// <summary>
        /// Show all clouds of passengers
        /// </summary>
        /// <returns></returns>
        private float ShowPassengersClouds()
        {
            float time = 0;
            _cloudPromptController.ShowPassengerClouds();
            return time;
        }
        /// <summary>
        /// Hide all clouds of passengers
        /// </summary>
        /// <returns></returns>
        private float HidePassengersClouds()
        {
            float time = 0;
            _cloudPromptController.HidePassengerClouds();
            return time;
        }
        /// <summary>
        /// Turn off all passengers for touch
        /// </summary>
        /// <returns></returns>
        private float TurnOfClikElem()
        {
            float time = 0;
            List<IFPClickElement> tapElems = _chairController.GetTapElements();
            for (int i = 0; i < tapElems.Count; i++)
            {
                tapElems[i].ChangeIsCanClik(false);
            }
            return time;
        }
        /// <summary>
        /// Play dialog, call to method from dialog controller
        /// </summary>
        /// <returns></returns>
        private float PlayFirstPhrase()
        {
            // No enum is set here, so the dialog played depends on the shared container's current
            // selection.
            float timeOfDialog = _dialogController.StartDialog(_enumContainer);

            // For example, a 3-second dialog plus a GetOffset value of 0.5 returns 3.5.
            return timeOfDialog + _offset.GetOffset();
        }
        /// <summary>
        /// Plays achanger products dialog, call to method from dialog controller
        /// </summary>
        /// <returns></returns>
        private float PlayChangerProductsPhrase()
        {
            // Setting the enum on the shared container also changes what any later PlayFirstPhrase
            // call would play.
            _enumContainer.SetFP_DialogsEnum(FP_DialogsEnum.ATTENTION_GIVE_OTHER_PRODUCTS);
            float timeOfDialog = _dialogController.StartDialog(_enumContainer);

            return timeOfDialog + _offset.GetOffset();
        }
        /// <summary>
        /// Play thank passenger phrase
        /// </summary>
        /// <returns></returns>
        private float PlayThankPhrase()
        {
            _enumContainer.SetFP_DialogsEnum(FP_DialogsEnum.WISH_GOOD_FLIGHT);
            float timeOfDialog = _dialogController.StartDialog(_enumContainer);

            return timeOfDialog + _offset.GetOffset();
        }
        /// <summary>
        /// Load next level, in this game 
        /// </summary>
        /// <returns></returns>
        private float LoadNexLevel()
        {
            // Returns a small 0.1 after requesting the load; this is the last step of the third
            // chain.
            float time = 0.1f;
            _loadLevelController.LoadNextLevel();
            return time;
        }
    }
}

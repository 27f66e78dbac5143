using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using AirportEnums;

namespace XRay
{
    public class MiniGameController1 : ServiceLocator.AServices1
    {
        /// <summary>
        /// Controls the logic of the Set In Bag mini game. Implements all other services logic too.
        /// implements the Start Game, Stop Game, Restart Game methods
        /// </summary>
        #region serialized variables

        /// <summary>
        /// all items sprites
        /// </summary>
        [SerializeField]
        private ItemSprites1 itemSprites;

        /// <summary>
        /// all common panels slots
        /// </summary>
        [SerializeField]
        private Image[] commonPanelImages;

        /// <summary>
        /// all slots inside bag Image objects. Array of Symbols equal and indcces to the array of Images.
        /// that gives mwthod get image by the symbol of the bag - return the Image of bag
        /// </summary>
        [SerializeField]
        private Image[] imagesInsideBag;

        /// <summary>
        /// 10 slots for forbidden items in the mini game on scene
        /// </summary>
        [SerializeField]
        private Image[] imagesOfForbiddendItems;

        /// <summary>
        /// The object of container of images inside bag
        /// </summary>
        [SerializeField]
        public RectTransform containerOfImagesInBag;

        [SerializeField]
        public Transform panelSorting;

        #endregion

        private List<string> listOfForbiddenThings;

        IMiniGameInXRay1 miniGameHandler;

        public Vector3 ItemsCustomScale;

        /// <summary>
        /// Implements Start Game, Close Game and Restart Game methods
        /// </summary>
        public MiniGameController1()
        {
        }

        public void SetGame()
        {
            if (miniGameHandler == null)
            {
                InitAwake();
            }
            miniGameHandler.InitGame();
        }

        public void GetItemsBackAndSetToNullMiniGameHadler()
        {
            miniGameHandler.GetItemsBackAndDestroyMonoItemScript();
            miniGameHandler = null;
        }

        public void TurnOnForbiddenItemToActiveState()
        {
            miniGameHandler.TurnOnForbiddenItemToActiveState();
        }

        public InfoAboutForbiddenThing1 GetNameOfForbiddenItem()
        {
            return miniGameHandler.GetInfoAboutForbiddenThing();
        }

       
        protected override void AssertVariables()
        {
        }

        protected override void InitAwake()
        {
            if (SoundSourceCreator.SoundSource == null)
            {
                SoundSourceCreator.CreateSoundSource();
            }
            if(VoiceObjectCreator.VoiseSource == null)
            {
                VoiceObjectCreator.CreateVoiceSource();
            }
            bool isTwoPlus = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
            if(listOfForbiddenThings == null)
            {
                listOfForbiddenThings = new List<string>();
            }
            if (isTwoPlus)
            {
                miniGameHandler = new TwoPlusMiniGameNewVersion(itemSprites, commonPanelImages, imagesInsideBag, imagesOfForbiddendItems, panelSorting, listOfForbiddenThings);
                TwoPlusMiniGameNewVersion.ItemsScale = ItemsCustomScale;
            }
            else
            {
                miniGameHandler = new TwoPlusMiniGameNewVersion(itemSprites, commonPanelImages, imagesInsideBag, imagesOfForbiddendItems, panelSorting, listOfForbiddenThings);
                TwoPlusMiniGameNewVersion.ItemsScale = ItemsCustomScale;
            }
        }

        protected override void InitStart()
        {
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<MiniGameController1>(this); 
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<MiniGameController1>();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }

}

namespace XRay
{
    using UnityEngine;
    public abstract class ASetBagOnTrak : ISetBagOnTrak
    {
        #region Variables
        protected SpriteRenderer currentImgOfBag;
        protected GameObject bagItem; 
        protected ContainerOfLists containerOfLists;
        #endregion

        public ASetBagOnTrak(SpriteRenderer spriteRend, GameObject bag, ContainerOfLists lists)
        {
            currentImgOfBag = spriteRend;
            bagItem = bag;
            containerOfLists = lists;
        }

        #region Methods

        public void SetCurrentBag()
        {
            int index = 0;
            BagOnTrack bagOnTrack = bagItem.AddComponent<BagOnTrack>();
            bagOnTrack.SetBagOnTrackRealization(containerOfLists.bagsOnTrack[index]);
            containerOfLists.bagsOnTrack.RemoveAt(index);
        }


        #endregion
    }
}

/*
 * Attaches a new BagOnTrack component to the held bag object on each call. It hands that component
 * the first entry in the container's bagsOnTrack list, then removes the entry, so calls consume
 * the list front to back.
 */
namespace XRay
{
    using UnityEngine;
    public abstract class ASetBagOnTrak : ISetBagOnTrak1
    {
        #region Variables
        protected SpriteRenderer currentImgOfBag;
        protected GameObject bagItem; 
        protected ContainerOfLists1 containerOfLists;
        #endregion

        public ASetBagOnTrak(SpriteRenderer spriteRend, GameObject bag, ContainerOfLists1 lists)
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
            // An empty list makes index 0 throw before anything is removed.
            bagOnTrack.SetBagOnTrackRealization(containerOfLists.bagsOnTrack[index]);
            containerOfLists.bagsOnTrack.RemoveAt(index);
        }


        #endregion
    }
}

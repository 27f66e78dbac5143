/*
 * Serializable holder of four lists; the constructor creates only bagsOnTrack, so the other three
 * lists are left for Unity serialization or callers to fill.
 */
namespace XRay{
    using System.Collections.Generic;
    using UnityEngine;
    
    [System.Serializable]
    public class ContainerOfLists1{
        public List<BagOnTrackRealization> bagsOnTrack;
        public List<Sprite> SpritesInMachine;
        public List<Sprite> BagSprites;            
        public List<GameObject> prefabsOfBagsOnTable;
        
        public ContainerOfLists1()
	    {
    	    bagsOnTrack = new List<BagOnTrackRealization>();
        }        
    }
}

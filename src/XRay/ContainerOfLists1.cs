namespace XRay{
    using System.Collections.Generic;
    using UnityEngine;
    
    [System.Serializable]
    public class ContainerOfLists1{
        public List<BagOnTrackRealization1> bagsOnTrack;
        public List<Sprite> SpritesInMachine;
        public List<Sprite> BagSprites;            
        public List<GameObject> prefabsOfBagsOnTable;
        
        public ContainerOfLists1()
	    {
    	    bagsOnTrack = new List<BagOnTrackRealization1>();
        }        
    }
}

/*
 * Holds four sprite arrays, filled through serialized public fields, for common, shadow, forbidden
 * and forbidden-shadow items.
 */
namespace XRay{
    using UnityEngine;
    
    public class ItemSprites1 : MonoBehaviour{
        public Sprite[] commonGameItemSprites;
        public Sprite[] shadowGameItemSprites;
        public Sprite[] forbiddenItemsSprites;
        public Sprite[] forbiddenShadowsItemsSprites;

        private void Awake(){
        }
    }
}

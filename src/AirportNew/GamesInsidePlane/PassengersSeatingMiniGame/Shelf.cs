/*
 * Luggage shelf with colored labels and two bag slots. SetColor tints the labels one at a time in
 * array order. The left and right slots each carry a full flag, which callers set separately from
 * reparenting a bag into the slot's container. OnAwake must run before SetColor, since it creates
 * the color setter.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine;
    using AirportEnums;
    using CommonInterfaces;

    public class Shelf : MonoBehaviour, IAssertable, IAwakable,
                         IColorSettable
    {
        [SerializeField]
        private SpriteRenderer[] _labels;
        
        [SerializeField]
        private Vector3 _leftPosToThrowBag;
        
        [SerializeField]
        private Vector3 _rightPosToThrowBag;
        
        [SerializeField]
        private GameObject _leftContainerToSetBag;
        
        [SerializeField]
        private GameObject _rightContainerToSetBag;
        

        private ColorSetterHandler _colorSetter;
        
        private bool _isLeftContainerFull;
        private bool _isRightContainerFull;
        
        /// <summary>
        /// Index of the next label to tint; calling SetColor more times than there are labels
        /// throws IndexOutOfRangeException.
        /// </summary>
        private int _index;


        public Shelf()
        {
        }
        
        
        public void OnAwake()
        {
            _colorSetter = new ColorSetterHandler();
        }
        
        
        public void AssertVariables()
        {
        }


        public void SetColor(ColorsEnum color)
        {
            _colorSetter.SetSpriteRender(_labels[_index]);
            _colorSetter.SetColor(color);

            Color32 tmpColor = _labels[_index].color;
            // Color32 alpha runs from 0 to 255, so 120 leaves the label partly transparent.
            // Example: two SetColor calls tint labels 0 and 1.
            tmpColor.a = 120;

            _labels[_index].color = tmpColor;
            
            ++_index;
        }
        
        
        public bool IsShelfOccupied()
        {
            // True only when both slots have been marked full; a shelf with one full slot still
            // counts as free.
            return _isLeftContainerFull && _isRightContainerFull;
        }
        
        
        public bool IsLeftContainerEmpty()
        {
            return !_isLeftContainerFull;
        }
        
        
        public bool IsRightContainerEmpty()
        {
            return !_isRightContainerFull;
        }
        
        
        public void SetLeftContainerFull()
        {
            _isLeftContainerFull = true;
        }
        
        
        public void SetRightContainerFull()
        {
            _isRightContainerFull = true;
        }


        public void SetBagToLeftContainer(GameObject bag)
        {
            // SetParent keeps the bag's world position, so moving the bag onto the shelf is left
            // to the caller.
            bag.transform.SetParent(_leftContainerToSetBag.transform);
        }
        
        
        public void SetBagToRightContainer(GameObject bag)
        {
            bag.transform.SetParent(_rightContainerToSetBag.transform);
        }
        
        
        public Vector3 GetleftPosToThrowBag()
        {
            return _leftPosToThrowBag;
        }
        
        
        public Vector3 GetrightPosToThrowBag()
        {
            return _rightPosToThrowBag;
        }
    }
}

/*
 * Animates a bag flying up to the overhead shelf and colors its label. OnAwake must run before
 * ApproachingToShelf, because it builds the table of ease curves that each throw picks from at
 * random. SetColorOfBagLabel builds a fresh color setter around the label on every call.
 */
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.CommonInterfaces;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class BagInPlane: MonoBehaviour , IAwakable
    {
        #region Variables
       
        /// <summary>
        /// Maps each rotation ease to its rotation duration in seconds. Keys and values are read
        /// with the same random index, and a Dictionary enumerates both in matching order, so an
        /// ease always stays paired with its own duration.
        /// </summary>
        private Dictionary<Ease, float> _easesContainer;

        [SerializeField, HideInInspector]
        private SpriteRenderer _label;
        private ColorSetterHandler _colorSetter;

        #endregion

        #region Constructors
        public BagInPlane() { }
        #endregion


        #region UnityMethods


        #endregion

        #region CommonImplemMethods
        public void OnAwake()
        {
            InitAndFillEasesContainer();
        }
        #endregion

        #region UsualMethods
        /// <summary>
        /// For example, a curve throw with xPos 2 ends at (2.5, 3.22), and a vertical throw ends at
        /// (2, 3.22). When quick is true, the bag jumps straight to the end pose. Otherwise it
        /// moves there over 0.6 s while its rotation toward -180 degrees runs over the eased
        /// duration.
        /// </summary>
        public void ApproachingToShelf(TypeOfThrow throwType , float xPos , bool quick = false)
        {
                
           int min = 0;
           // Integer Random.Range excludes the upper bound, so the index runs from 0 to Count - 1,
           // which is 0 to 2 for the three eases.
           int index = UnityEngine.Random.Range(min, _easesContainer.Count);
           int numRepeats = 1;
           float durationBag = GetDurationFromContainer(index);
           float duration = 0.6f;
           Ease ease = GetEaseFromContainer(index);
           Vector3 endRotatePos = new Vector3(0 , 0, -180);
           Vector3 endPos;


            if (throwType == TypeOfThrow.CURVE_THROW)
                endPos = new Vector3(xPos + 0.5f ,3.22f , transform.position.z);
            else
                endPos = new Vector3(xPos ,3.22f , transform.position.z);

           // Detaching the bag first means that later movement of its former parent no longer
           // carries it along during or after the flight.
           ChangeParent();

            if (quick)
            {
            transform.position = endPos;
            transform.eulerAngles = endRotatePos;
            }
           else
            {
                    
           transform.DOMove(endPos , duration);
           transform.DORotate(endRotatePos ,durationBag).SetLoops(numRepeats).SetEase(ease);
            }
        }

        private void ChangeParent()
        {
            transform.SetParent(null);
        }

        
        private void InitAndFillEasesContainer()
        {
            _easesContainer = new Dictionary<Ease, float>();

            _easesContainer.Add(Ease.InSine , 0.6f);
            _easesContainer.Add(Ease.InQuad , 0.5f);
            _easesContainer.Add(Ease.InCubic , 0.6f);
        }
        public void InitColorSetter()
        {
            _colorSetter = new ColorSetterHandler(_label);
        }

        public void SetColorOfBagLabel(ColorsEnum color)
        {
            // A new handler wraps _label on each call, so there is no need to call InitColorSetter
            // beforehand.
            InitColorSetter();
            _colorSetter.SetColor(color);
        }

        private Ease GetEaseFromContainer(int index)
        {
            List<Ease> keys = new List<Ease>(_easesContainer.Keys);
            return keys[index];
        }
        private float GetDurationFromContainer(int index)
        {
            List<float> values = new List<float>(_easesContainer.Values);
            return values[index];
        }

        #endregion
    }
}

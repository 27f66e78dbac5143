/*
 * Carries the colors and names from the seating game to the security-measures scene, along with a
 * flag for a repeated entry. It is Serializable so it can be stored between scenes. The
 * constructors and setters store the given lists by reference, so later changes to the caller's
 * lists show up here.
 */
using AirportNew.AirportEnums;
using AirportNew.ContainersOfSendParametersBetweenScenes;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
    
{
    [Serializable]
    public class ParamsBetween_PassSeat_And_SecMeas: AContainerOfParams
    {
        #region Variables

        private List<ColorsEnum> _colors;
        private List<string> _names;
        /// <summary>
        /// Stays false until SetIsSecondEnter is called, because none of the constructors set it.
        /// </summary>
        private bool _isSecondEnter;
        

        #endregion

        #region Constructors

        public ParamsBetween_PassSeat_And_SecMeas()
        {

        }

        /// <summary>
        /// Neither list is checked, so null lists are kept as given and come back unchanged from
        /// the getters.
        /// </summary>
        public ParamsBetween_PassSeat_And_SecMeas(List<ColorsEnum> colors , List<string> names)
        {
            _colors = colors;
            _names = names;

        }

        

        public ParamsBetween_PassSeat_And_SecMeas(List<ColorsEnum> colors , List<string> names, bool isTwoPlusChosen)
        {
            _colors = colors;
            _names = names;
            _isTwoPlusChosen = isTwoPlusChosen;
        }


        #endregion

        #region UsualMethods

        public void SetIsSecondEnter(bool detector)
        {
            _isSecondEnter = detector;
        }

        public bool GetIsSecondEnter()
        {
            return _isSecondEnter;
        }


        #endregion
        #region Setters and Getters

        public void SetColors(List<ColorsEnum> colors)
        {
            _colors = colors;
        }

        public List<ColorsEnum> GetColors()
        {
            return _colors;
        }

        public void SetNames(List<string> names)
        {
            _names = names;
        }
        public List<string> GetNames()
        {
            return _names;
        }

        #endregion
    }

}

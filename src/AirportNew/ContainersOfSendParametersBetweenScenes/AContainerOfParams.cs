/*
 * Serializable abstract base for parameter objects passed between scenes. It holds one flag, which
 * subclasses read through the protected field and other code through the getter and setter.
 */
using System;

namespace AirportNew.ContainersOfSendParametersBetweenScenes
{
    [Serializable]
    public abstract class AContainerOfParams
    {
        #region CLASS VARIABLES

        protected bool _isTwoPlusChosen;

        #endregion


        #region CLASS METHODS

        public void SetIsTwoPlusChosen(bool detector)
        {
            _isTwoPlusChosen = detector;
        }

        public bool IsTwoPlusChosen()
        {
            return _isTwoPlusChosen;
        }

        #endregion
    }
}

/*
 * Holds the cabin's main camera and TV and places them when the scene starts, according to whether
 * this is the first or second entry. SM_LevelController passes the flag through
 * InitIsSceneEnteredSecondTime during its Awake. It later reads the camera and TV through the
 * getters to animate them, so the flag has to arrive before this Start.
 */
using AirportNew.CommonInterfaces;

using Assets.Game._Airport_New.Scripts._Telvivik;

using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_SalonController : MonoBehaviour, I_SM_SalonControllerGettersSetters, I_SM_SalonControllerInitData
    {
        #region UNITY INSPECTOR VARIABLES
        [SerializeField] private Camera _cameraMain;
        [SerializeField] private Transform _tv;
        #endregion

        #region PRIVATE VARIABLES
        private bool _isSceneEnteredSecondTime;
        #endregion

        #region UNITY METHODS
        private void Start()
        {
            AssertVariables();
            // The two calls test opposite conditions, so only one of them changes anything.
            SetSceneFirstTimeLoadedParameters();
            SetSceneSecondTimeLoadedParameters();
        }
        #endregion


        #region INIT
        private void AssertVariables()
        {
        }
        #endregion

        public void InitIsSceneEnteredSecondTime(bool boolValue)
        {
            _isSceneEnteredSecondTime = boolValue;
        }

        public Camera GetCameraMain()
        {
            return _cameraMain;
        }

        public Transform GetTV()
        {
            return _tv;
        }

        private void SetSceneFirstTimeLoadedParameters()
        {
            if(!_isSceneEnteredSecondTime)
            {
                // First entry: a wide view at size 4.5 at the origin, with the TV parked above at
                // y 7 until ShowTV lowers it.
                _cameraMain.orthographicSize = 4.5f;
                _cameraMain.transform.position = new Vector3(0f, 0f, -10f);
                _tv.position = new Vector3(0f, 7f);
            }
        }

        private void SetSceneSecondTimeLoadedParameters()
        {
            if(_isSceneEnteredSecondTime)
            {
                // A second entry starts at the zoomed-in view. The TV is not moved here;
                // SM_LevelController's first chain step sets its position.
                _cameraMain.orthographicSize = 2.65f;
                _cameraMain.transform.position = new Vector3(0f, 1.85f, -10f);
            }
        }
    }
}

using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    /// <summary>
    /// Class for camera control
    /// </summary>
    public class HC_CameraController : ABaseController,IAwakable, IHC_CameraController
    {
        /// <summary>
        /// Main camera
        /// </summary>
        [Header("Main camera")]
        [SerializeField]
        private Camera _camera;
        /// <summary>
        /// Varible that contains camera start position
        /// </summary>
        private Vector3 _startCameraPos;
        /// <summary>
        /// Varible that contains camera target
        /// </summary>
        private Vector3 _targetCameraPos;
        /// <summary>
        /// Offset variable
        /// </summary>
        private Offset _offset;
        /// <summary>
        /// Varible that contains start orthagolal size
        /// </summary>
        private float _startOrtoSize;
        /// <summary>
        /// Varile that contains camera clost orth size
        /// </summary>
        private float _closeOrtoSize;

        public HC_CameraController()
        {

        }

        public override void AssertVariables()
        {

        }

        public void OnAwake()
        {
            _startCameraPos = _camera.transform.position;
            _targetCameraPos = new Vector3(0, -0.59f, -10);
            _offset = new Offset(0.5f);
            _startOrtoSize = _camera.orthographicSize;
            _closeOrtoSize = 2.88f;
        }
        /// <summary>
        /// Close camera
        /// </summary>
        /// <returns></returns>
        public float CloseCamera()
        {
            
            float time = 1.5f;
            _camera.transform.DOMove(_targetCameraPos, time);
            _camera.DOOrthoSize(_closeOrtoSize, time);

            return time + _offset.GetOffset();
        }
        /// <summary>
        /// Far camera
        /// </summary>
        /// <returns></returns>
        public float FarCamera()
        {
            float time = 1.5f;
            _camera.transform.DOMove(_startCameraPos, time);
            _camera.DOOrthoSize(_startOrtoSize, time);

            return time + _offset.GetOffset();
        }
    }
}

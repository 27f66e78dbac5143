/*
 * Moves the conveyor along world x with DOTween and drives the bag cycle from the tween callbacks.
 * MoveOfTrack starts one of five 3-second moves, keeps the tweener so SetTweener can pause or
 * resume it, and starts the tape sound. The move to x = 11 ends by starting the X-ray through
 * XRayMachineController. The moves to x = 22 can destroy the inspected table bag, load the next
 * bag from BagsController1, send the track back toward the X-ray and restore its start position.
 */
using UnityEngine;
using DG.Tweening;

using AirportEnums;
using AirportEnums.Distance;

using AirportEventsHandler;
using AirportEnums.Distance.TrackMovePointsEnums;
using UnityEngine.UI;

namespace XRay
{
    public class TrackController1 : ServiceLocator.AServices1
    {
        private const float positionOfXRayX = 11f;
        private const float finalPositionOfTrackMovingX = 22f;
        private const float timeSegmentOfMovingTrack = 3f;

        [SerializeField]
        private Transform track;

        public AudioSource TapeAudioSource;

        /// <summary>
        /// Needed to recall the tweeners on a button event.
        /// </summary>
        private Tweener _currentTweener;

        /// <summary>
        /// Captured from localPosition in Awake. As a Vector2 it holds only x and y, so writing it
        /// back sets the track's local z to 0.
        /// </summary>
        private Vector2 startPositionOfTrack;

        private EventsHandler eventsHandler;

        public TrackController1()
        {

        }

        /// <summary>
        /// Called from OnClick button event
        /// </summary>
        /// <param name="pause">pause or play current tweener</param>
        public void SetTweener(bool pause)
        {
            // Null until the first MoveOfTrack, so a pause button pressed before then does
            // nothing.
            if (_currentTweener != null)
            {
                Tweener temporaryTweener = pause ? _currentTweener.Pause() : _currentTweener.Play();
            }
        }

        public void MoveOfTrack(TrackMovePointsEnums1 pointToGo)
        {
            // A value not listed here leaves the previous tweener in place, yet the tape sound
            // below still starts.
            switch (pointToGo)
            {
                case TrackMovePointsEnums1.GoToXRayScreen:
                {
                        _currentTweener = MoveToXRay();
                        break;
                }
                case TrackMovePointsEnums1.GoToOutOfGameCameraAndSpawnBag:
                {
                        _currentTweener = MoveTrackToEndAndSpawnBag();
                        break;

                    }
                case TrackMovePointsEnums1.GoToOutOfGameCameraWithoutSpawnBag:
                {            
                        _currentTweener = MoveTrackToEndWithoutSpawnBag();
                        break;
                }
                case TrackMovePointsEnums1.FinalGoToOutOfGameCameraCommon:
                {
                        _currentTweener = MoveTrackToEndFinal();  
                        break;
                }
                case TrackMovePointsEnums1.GoToOutOfGameCameraAfterInspectionCommon:
                {              
                        _currentTweener = MoveTrackToEndAfterInspectionCommon();
                        break;
                }
            }
            // Started for every move. In this class, only the X-ray and after-inspection callbacks
            // stop it.
            TapeAudioSource.Play();
        }

        protected override void AssertVariables()
        {
        }

        private Tweener MoveTrackToEndAndSpawnBag()
        {
            // On arrival at x = 22 the next bag is loaded and the track is sent to the X-ray
            // again.
            return track.DOMoveX(finalPositionOfTrackMovingX, timeSegmentOfMovingTrack).OnComplete(() => {
                SetTrackToBackPosition();
                });
        }

        private Tweener MoveTrackToEndWithoutSpawnBag()
        {
            return track.DOMoveX(finalPositionOfTrackMovingX, timeSegmentOfMovingTrack);
        }

        private Tweener MoveTrackToEndFinal()
        {
            return track.DOMoveX(finalPositionOfTrackMovingX, timeSegmentOfMovingTrack).OnComplete(() => OnCompleteMoveTrackToEndFinal());
        }

        private Tweener MoveTrackToEndAfterInspectionCommon()
        {
            return track.DOMoveX(finalPositionOfTrackMovingX, timeSegmentOfMovingTrack).OnComplete(() => {
                OnCompleteMoveTrackToEndAfterInspectionAndLogicUnderBags();
            });
        }

        private Tweener MoveToXRay()
        {
            return track.DOMoveX(positionOfXRayX, timeSegmentOfMovingTrack).OnComplete(() => OnCompleteMoveBagToXRay());
        }

        private void OnCompleteMoveBagToXRay()
        {
            TapeAudioSource.Stop();
            // Hands control to the X-ray machine once the bag has reached it.
            ServiceLocator.Services1.Instanсe.Get<XRayMachineController>().CorutineOfXRayStart();
           
        }

        private void OnCompleteMoveTrackToEndFinal()
        {
            
        }

        private void OnCompleteMoveTrackToEndAfterInspectionAndLogicUnderBags()
        {
            TapeAudioSource.Stop();
            // Destroys the inspected table bag before re-showing the track bag and loading the
            // next one.
            ServiceLocator.Services1.Instanсe.Get<BagsController1>().DestroyCurrentBagFromTable();
            ServiceLocator.Services1.Instanсe.Get<BagsController1>().BagItem.SetActive(true);
            SetTrackToBackPosition();
        }

        private void SetTrackToBackPosition()
        {
            // Order: the next bag is set first, then the move to x = 11 is started, and only then
            // is the track placed back at its start position for that move.
            ServiceLocator.Services1.Instanсe.Get<BagsController1>().SetCurrentBag();
            // Goes through the locator rather than calling this instance directly, so it acts on
            // whichever TrackController1 is registered.
            ServiceLocator.Services1.Instanсe.Get<TrackController1>().MoveOfTrack(TrackMovePointsEnums1.GoToXRayScreen);
            track.localPosition = startPositionOfTrack;
        }

        protected override void InitAwake()
        {
            InitVariables();
            _currentTweener = null;
        }

        protected override void InitStart()
        {
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<TrackController1>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<TrackController1>();
        }

        private void InitVariables()
        {
            startPositionOfTrack = track.localPosition;
            eventsHandler = new EventsHandler();
        }
    }
}

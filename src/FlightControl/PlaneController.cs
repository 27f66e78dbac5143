/*
 * Drives one pooled aircraft. While KeepMoving is set, Update steers it toward MoveTarget each
 * frame and recycles it once it passes an off-screen margin. OnTap asks PathRequestManager for a
 * route, and OnPathFound restarts a coroutine that walks the returned waypoints. At the end of the
 * route that coroutine plays a landing tween, spawns a star for GameManager.AddScore and recycles
 * the aircraft; in tutorial mode it destroys the aircraft and marks the tutorial complete instead.
 * ReusePlane is the shared exit: it resets targetIndex, moves the object to a fresh spawn point
 * and starts the wait before PlaneManager may pick it again. The two lighting helpers show or hide
 * every landing area that matches CurrentState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using MathCustom;
using UnityEngine;
using Debug = System.Diagnostics.Debug;
using Random = UnityEngine.Random;

namespace FlightControl
{
    public class PlaneController : PoolObject
    {
        /// <summary>
        /// Key of this object's single-entry queue in PoolManager. PoolManager writes it on the
        /// prefab just before cloning, so each clone carries its own key.
        /// </summary>
        public int InstanceKey;
        /// <summary>
        /// PlaneManager.AddPlane sets this when it picks the aircraft, and it is cleared 8 to 15
        /// seconds after ReusePlane. While it is true, AddPlane won't pick this aircraft.
        /// </summary>
        public bool UsingInPool;
        /// <summary>
        /// Write-only. It chooses between the two landing animations in FollowPath; the tutorial
        /// path checks CurrentState instead.
        /// </summary>
        public bool Helicopter
        {
            set { _isHelicopter = value; }
        }

        public Transform Attention;
        public List<Transform> PlaneSprites;
        /// <summary>
        /// Units per second in Move. FollowPath multiplies it by Boost (default 2 × 2 = 4 units per
        /// second), and RotateSprite also uses it as the turn rate.
        /// </summary>
        public float Speed = 2.0f;
        public float Boost = 2.0f;
        /// <summary>
        /// Move reads its position without a null check, so it must be assigned whenever KeepMoving
        /// is true.
        /// </summary>
        public Transform MoveTarget;
        public bool KeepMoving;
        public GameObject NightLight;
        public GameObject Shadow;
        private float _rotationAngle;

        /// <summary>
        /// Half-extents of the area the aircraft may roam before Move recycles it; set in Start.
        /// </summary>
        private float _screenHalfWidth;
        private float _screenHalfHeight;

        private Transform _target;
        /// <summary>
        /// Copy of _target taken at landing. The tween callbacks read it seconds later, after a new
        /// OnTap may have replaced _target.
        /// </summary>
        private Transform _oldTarget;

        /// <summary>
        /// Waypoints from the last successful path request. The array is empty until then, so a
        /// follow coroutine started without a path takes its index-out-of-range exit.
        /// </summary>
        Vector3[] path = new Vector3[0];
        /// <summary>
        /// Index of the waypoint being flown to; only ReusePlane resets it to 0.
        /// </summary>
        int targetIndex;
        private bool _isHelicopter;
        private PlaneManager _planeManager;
        private GameManager _gameManager;
        public bool InUse;
        public bool InObstacle;

        /// <summary>
        /// Landing class. The lighting helpers use it to pick which landing areas to light, and
        /// tutorial landing treats Helicopter as the scale-only case.
        /// </summary>
        public enum TypeLand
        {
            Big = 0,
            Small = 1,
            Helicopter = 2,
            WaterPlane = 3,
            AirShips = 4,
            Balloons = 5
        }

        public TypeLand CurrentState;

        private void Start()
        {
            // In tutorial mode the singletons and bounds are left unset. Update also returns early
            // there, so Move never reads them.
            if (FlightEnterScript.TutorialMode)
                return;

            _planeManager = PlaneManager.Instance;
            _gameManager = GameManager.Instance;
            float spriteWidth = transform.localScale.x;
            float spriteHeight = transform.localScale.y;

            // The margin extends four times the local scale beyond the camera view. With aspect
            // 1.5, orthographic size 5 and scale 1, x runs to ±(7.5 + 4) = ±11.5 and y to ±(5 + 4)
            // = ±9.
            _screenHalfWidth = Camera.main.aspect * Camera.main.orthographicSize + (spriteWidth * 4);
            _screenHalfHeight = Camera.main.orthographicSize + (spriteHeight * 4);

            KeepMoving = true;
        }

        private void Update()
        {
            if (FlightEnterScript.TutorialMode || GameManager.IsOver)
                return;

            if (KeepMoving)
                Move();
        }

        private void Move()
        {
            Vector3 pos = transform.position;
            Vector3 targetPos = MoveTarget.position;

            _rotationAngle = CalcAngle(pos, targetPos);
            RotateSprite(_rotationAngle);

            // Free flight uses Speed alone; Boost applies only while following a tapped path.
            transform.position = Vector3.MoveTowards(transform.position, MoveTarget.position, Time.deltaTime * Speed);

            // Each axis check clamps the position onto the bound before recycling. ReusePlane
            // moves the aircraft to a spawn point, so the checks that follow see that new
            // position.
            if (transform.position.x < -_screenHalfWidth)
            {
                transform.position = new Vector3(-_screenHalfWidth, transform.position.y, transform.position.z);
                ReusePlane();
            }
            if (transform.position.x > _screenHalfWidth)
            {
                transform.position = new Vector3(_screenHalfWidth, transform.position.y, transform.position.z);
                ReusePlane();
            }
            if (transform.position.y < -_screenHalfHeight)
            {
                transform.position = new Vector3(transform.position.x, -_screenHalfHeight, transform.position.z);
                ReusePlane();
            }
            if (transform.position.y > _screenHalfHeight)
            {
                transform.position = new Vector3(transform.position.x, _screenHalfHeight, transform.position.z);
                ReusePlane();
            }
        }

        private float CalcAngle(Vector3 p1, Vector3 p2)
        {
            // Shifts the angle from Geometry.CalcAngle by -90 degrees for the sprite, so a result
            // of 90 becomes a Z rotation of 0.
            return Geometry.CalcAngle(p1, p2) - 90.0f;
        }

        private void RotateSprite(float angle, bool lerp = true)
        {
            Quaternion newRotation = Quaternion.Euler(new Vector3(0, 0, angle));
            if (lerp)
            {
                // Eases instead of snapping. At 60 frames per second and Speed 2, t is about
                // 0.033, so each frame covers roughly 3% of the remaining turn.
                transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, Time.deltaTime * Speed);
            }
            else
            {
                transform.rotation = newRotation;
            }
        }

        /// <summary>
        /// ObjectInstance.Reuse calls this before activating the object at its spawn point. It
        /// undoes the landing shrink to 0.6 and lets Update fly the aircraft again.
        /// </summary>
        public override void OnObjectReuse()
        {
            transform.localScale = Vector3.one;
            InUse = false;
            KeepMoving = true;
        }

        public void OnTap(Transform target)
        {
                _target = target;

                // OnPathFound receives the result and starts following it.
                PathRequestManager.RequestPath(transform.position, _target.position, OnPathFound);
        }


        public void OnPathFound(Vector3[] newPath, bool pathSuccessful)
        {
            try
            {
                // A failed request leaves the old path and any running follow coroutine as they
                // are.
                if (pathSuccessful)
                {
                    path = newPath;

                    if (!FlightEnterScript.TutorialMode)
                    {
                        // Stopping by name first keeps only one follower running. The string form
                        // of StopCoroutine only matches coroutines started with the same string,
                        // so the start uses the name too.
                        StopCoroutine("FollowPath");
                        StartCoroutine("FollowPath");
                    }
                    else
                    {
                        // Tutorial aircraft use FollowInTutorialMode, which ends the tutorial on
                        // landing instead of scoring.
                        StopCoroutine("FollowInTutorialMode");
                        StartCoroutine("FollowInTutorialMode");
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // On an index or range error the aircraft returns to free flight, and the same
                // target is requested again from its current position.
                KeepMoving = true;
                InUse = false;
                PathRequestManager.RequestPath(transform.position, _target.position, OnPathFound);
            }
            catch (IndexOutOfRangeException)
            {
                KeepMoving = true;
                InUse = false;
                PathRequestManager.RequestPath(transform.position, _target.position, OnPathFound);
            }
        }

        IEnumerator FollowPath()
        {
            Vector3 currentWaypoint = transform.position;

            try
            {
                // An empty path throws here. The catch releases the aircraft to free flight and
                // ends the coroutine.
                currentWaypoint = path[0];
            }
            catch (IndexOutOfRangeException)
            {
                KeepMoving = true;
                InUse = false;
                yield break;
            }

            while (!GameManager.IsOver)
            {
                // Unity's Vector3 equality is approximate, and MoveTowards lands exactly on the
                // waypoint once it is within one step, so this test is reached.
                if (transform.position == currentWaypoint)
                {
                    targetIndex++;
                    // Past the last waypoint: start the landing tweens and end the coroutine. The
                    // tweens finish on their own afterwards.
                    if (targetIndex >= path.Length)
                    {
                        _oldTarget = _target;

                        if (!_isHelicopter)
                        {
                            // The shrink to 0.6 ends after 4 seconds. The local moves to (0,1,0)
                            // and then (0,3,0) end after 2 + 4 = 6 seconds, when the callback
                            // runs.
                            transform.DOScale(0.6f, 4.0f);
                            transform.DOLocalMove(new Vector3(0, 1, 0), 2.0f, false).OnComplete(() =>
                            {
                                transform.DOLocalMove(new Vector3(0, 3, 0), 4.0f, false).OnComplete(() =>
                                {
                                    // A star is created at the aircraft's position with z = -2 and
                                    // handed to AddScore. Then the aircraft is recycled and the
                                    // landing target's parent LendingArea is told which target was
                                    // used.
                                    GameObject star = Instantiate(GameManager.Instance.PlaneStar, new Vector3(transform.position.x, transform.position.y, -2.0f), Quaternion.identity) as GameObject;
                                    GameManager.Instance.AddScore(star);
                                    ReusePlane();
                                    _oldTarget.parent.GetComponent<LendingArea>().Test(_oldTarget);
                                });
                            });
                        }
                        else
                        {
                            // Helicopters only shrink, and the same scoring and recycling runs
                            // once the 4-second scale tween completes.
                            transform.DOScale(0.6f, 4.0f).OnComplete(() =>
                            {
                                GameObject star = Instantiate(GameManager.Instance.PlaneStar, new Vector3(transform.position.x, transform.position.y, -2.0f), Quaternion.identity) as GameObject;
                                GameManager.Instance.AddScore(star);
                                ReusePlane();
                                _oldTarget.parent.GetComponent<LendingArea>().Test(_oldTarget);
                            });
                        }

                        yield break;
                    }
                    // The next waypoint becomes the goal, and movement toward it starts in this
                    // same frame.
                    currentWaypoint = path[targetIndex];
                }

                _rotationAngle = CalcAngle(transform.position, currentWaypoint);
                RotateSprite(_rotationAngle);
                // Moves Speed × Boost units per second toward the current waypoint.
                transform.position = Vector3.MoveTowards(transform.position, currentWaypoint, Speed*Boost * Time.deltaTime);

                if (!_isHelicopter)
                {
                    // Within 0.01 units of the final waypoint, a 2.5-second local rotation tween
                    // toward the parent's forward vector is started on each frame this holds.
                    if (Vector3.Distance(path[path.Length - 1], transform.position) <= 0.01f)
                    {
                        transform.DOLocalRotate(transform.parent.forward, 2.5f);
                    }
                }

                yield return null;
            }
        }

        /// <summary>
        /// Tutorial counterpart of FollowPath. It moves at a fixed 1.5 units per second, keeps
        /// running after game over and uses CurrentState for the helicopter case. Landing destroys
        /// the aircraft, sets the tutorial timer to 0 and sets its state to completed.
        /// </summary>
        IEnumerator FollowInTutorialMode()
        {
            Vector3 currentWaypoint = transform.position;

            try
            {
                currentWaypoint = path[0];
            }
            catch (IndexOutOfRangeException)
            {
                KeepMoving = true;
                InUse = false;
                yield break;
            }

            while (true)
            {
                if (transform.position == currentWaypoint)
                {
                    targetIndex++;
                    if (targetIndex >= path.Length)
                    {
                        if (CurrentState != TypeLand.Helicopter)
                        {
                            transform.DOScale(0.6f, 4.0f);
                            transform.DOLocalMove(new Vector3(0, 1, 0), 2.0f, false).OnComplete(() => 
                            {
                                transform.DOLocalMove(new Vector3(0, 3, 0), 4.0f, false).OnComplete(()=> 
                                {
                                    Destroy(gameObject);

                                    // Destroy in Unity takes effect at the end of the frame, so
                                    // these lines still run after it.
                                    FlightEnterScript.Instance.Tutorial.time = 0f;
                                    FlightEnterScript.Instance.Tutorial.State = TutorialState.COMPLETED_STATE;
                                });
                            });
                        }
                        else
                        {
                            transform.DOScale(0.6f, 4.0f).OnComplete(() =>
                            {
                                Destroy(gameObject);

                                FlightEnterScript.Instance.Tutorial.time = 0f;
                                FlightEnterScript.Instance.Tutorial.State = TutorialState.COMPLETED_STATE;
                            });
                        }
                        yield break;
                    }
                    currentWaypoint = path[targetIndex];
                }

                    _rotationAngle = CalcAngle(transform.position, currentWaypoint);
                    RotateSprite(_rotationAngle);
                    // The fixed rate here ignores Speed and Boost.
                    transform.position = Vector3.MoveTowards(transform.position, currentWaypoint, 1.5f * Time.deltaTime);

                if (CurrentState != TypeLand.Helicopter && Vector3.Distance(path[path.Length - 1], transform.position) <= 0.01f)
                {
                    transform.DOLocalRotate(transform.parent.forward, 2.5f);
                }

                yield return null;
            }
        }

        /// <summary>
        /// SetRandomPosition must run before Position and Angle are read, since both come from the
        /// spawn index and angle it draws.
        /// </summary>
        private void ReusePlane()
        {
            targetIndex = 0;
            _planeManager.SetRandomPosition();
            transform.parent = _planeManager.Poolholder;
            Vector3 position = _planeManager.Position;
            Quaternion angle = _planeManager.Angle;
            PoolManager.Instance.HideToPull(gameObject, position, angle);
            
            // Starts the 8 to 15 second wait after which PlaneManager.AddPlane may pick this
            // aircraft again.
            PlaneManager.Instance.CountTimeToSetPlaneVisible(this);
        }

        /// <summary>
        /// Relies on _gameManager from Start, which tutorial mode skips; the tutorial uses
        /// TutorialLendingLights instead. An empty list for the current class lights nothing.
        /// </summary>
        public void ShowLendingLights(bool show)
        {
            if (CurrentState == TypeLand.Big)
            {
                for (int i = 0; i < _gameManager.MapScript.lendingBig.Count; i++)
                {
                    if (show)
                        _gameManager.MapScript.lendingBig[i].ShowLendingLights();
                    else
                        _gameManager.MapScript.lendingBig[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.Small)
            {
                for (int i = 0; i < _gameManager.MapScript.lendingSmall.Count; i++)
                {
                    if (show)
                        _gameManager.MapScript.lendingSmall[i].ShowLendingLights();
                    else
                        _gameManager.MapScript.lendingSmall[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.Helicopter)
            {
                for (int i = 0; i < _gameManager.MapScript.lendingHelicopter.Count; i++)
                {
                    if (show)
                        _gameManager.MapScript.lendingHelicopter[i].ShowLendingLights();
                    else
                        _gameManager.MapScript.lendingHelicopter[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.WaterPlane)
            {
                for (int i = 0; i < _gameManager.MapScript.lendingWaterPlane.Count; i++)
                {
                    if (show)
                        _gameManager.MapScript.lendingWaterPlane[i].ShowLendingLights();
                    else
                        _gameManager.MapScript.lendingWaterPlane[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.AirShips)
            {
                for (int i = 0; i < _gameManager.MapScript.lendingAirShip.Count; i++)
                {
                    if (show)
                        _gameManager.MapScript.lendingAirShip[i].ShowLendingLights();
                    else
                        _gameManager.MapScript.lendingAirShip[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.Balloons)
            {
                for (int i = 0; i < _gameManager.MapScript.lendingBalloon.Count; i++)
                {
                    if (show)
                        _gameManager.MapScript.lendingBalloon[i].ShowLendingLights();
                    else
                        _gameManager.MapScript.lendingBalloon[i].HideLendingLights();
                }
            }
        }

        /// <summary>
        /// Same selection as ShowLendingLights, but against the tutorial map held by
        /// FlightEnterScript.
        /// </summary>
        public void TutorialLendingLights(bool show)
        {
            MyMap map = FlightEnterScript.Instance.Tutorial.Map;

            if (CurrentState == TypeLand.Small)
            {
                for (int i = 0; i < map.lendingSmall.Count; i++)
                {
                    if (show)
                        map.lendingSmall[i].ShowLendingLights();
                    else
                        map.lendingSmall[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.Big)
            {
                for (int i = 0; i < map.lendingBig.Count; i++)
                {
                    if (show)
                        map.lendingBig[i].ShowLendingLights();
                    else
                        map.lendingBig[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.Helicopter)
            {
                for (int i = 0; i < map.lendingHelicopter.Count; i++)
                {
                    if (show)
                        map.lendingHelicopter[i].ShowLendingLights();
                    else
                        map.lendingHelicopter[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.WaterPlane)
            {
                for (int i = 0; i < map.lendingWaterPlane.Count; i++)
                {
                    if (show)
                        map.lendingWaterPlane[i].ShowLendingLights();
                    else
                        map.lendingWaterPlane[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.AirShips)
            {
                for (int i = 0; i < map.lendingAirShip.Count; i++)
                {
                    if (show)
                        map.lendingAirShip[i].ShowLendingLights();
                    else
                        map.lendingAirShip[i].HideLendingLights();
                }
            }
            else if (CurrentState == TypeLand.Balloons)
            {
                for (int i = 0; i < map.lendingBalloon.Count; i++)
                {
                    if (show)
                        map.lendingBalloon[i].ShowLendingLights();
                    else
                        map.lendingBalloon[i].HideLendingLights();
                }
            }
        }



    }
}

/*
 * Spawns aircraft from object pools on a timer that speeds up over time. Start pools a random
 * number of copies of each prefab, adding water and blue aircraft when the map has such points.
 * AddPlane then picks a random idle pooled aircraft, draws a spawn point and angle with
 * SetRandomPosition, and activates the aircraft through PoolManager. PlaneController uses
 * SetRandomPosition, Position, Angle and CountTimeToSetPlaneVisible when recycling. The last of
 * these keeps a recycled aircraft out of selection for 8 to 15 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FlightControl
{
    public class PlaneManager : MonoBehaviour
    {
        public static PlaneManager Instance;

        public event System.EventHandler Changed;

        /// <summary>
        /// Each spawn point needs a CreationPoint whose Degrees gives its angle range.
        /// SetRandomPosition needs at least two points.
        /// </summary>
        public List<Transform> createPoints;
        public List<GameObject> prefabs;
        public List<GameObject> WaterPlanes;
        public List<GameObject> BluePlanes;
        private MyMap _mapScript;
  
        public Transform Poolholder;

        /// <summary>
        /// x and y bound how many copies of each prefab are pooled; see PlanesInstance.
        /// </summary>
        public Vector2 SpawnMinMaxCount;

        /// <summary>
        /// Index of the previous spawn point, which SetRandomPosition won't repeat. It starts at 0,
        /// so the first spawn never uses point 0.
        /// </summary>
        private int _rndOldPosition;
        private int _rndPosition;
        private float _rndAngle;

        public Vector3 Position
        {
            get { return createPoints[_rndPosition].position; }
        }
        public Quaternion Angle
        {
            get { return Quaternion.Euler(0, 0, _rndAngle);}
        }

        public List<ObjectInstance> PlanesObjectInstances;
        private float _currentTime;
        private float _myTime = 6.0f;

        /// <summary>
        /// The spawn interval is _myTime × _coefficient seconds, which is 6 × 2 = 12 at first.
        /// </summary>
        private float _coefficient = 2.0f;
        private float _coefficientTime = 45.0f;
        private float _currentCoefficientTime = 0;

        private void Awake()
        {
            Instance = this;
            PlanesObjectInstances = new List<ObjectInstance>();
        }

        private void Start()
        {
            _currentCoefficientTime = 0;
            _coefficient = 2;
            _currentTime = 0;
            _rndOldPosition = 0;
            _rndPosition = 0;
            // Pools are built before the first AddPlane, which spawns one aircraft right away.
            PlanesInstance();
            AddPlane();
        }

        private void Update()
        {
            if (!GameManager.IsOver)
                Process();
        }

        private void Process()
        {
            _currentTime += Time.deltaTime;
            if (_currentTime >= _myTime * _coefficient)
            {
                AddPlane();
                _currentTime = 0;
            }

            _currentCoefficientTime += Time.deltaTime;
            if (_currentCoefficientTime >= _coefficientTime)
            {
                // Every 45 seconds the interval shrinks by 5%, floored at 6 seconds. It goes from
                // 12 to 11.4 after 45 seconds and hits the floor on the 14th step, about 630
                // seconds in.
                _coefficient = _coefficient * 0.95f;
                _coefficient = _coefficient < 1 ? 1 : _coefficient;
                _currentCoefficientTime = 0;
            }
        }

        private void PlanesInstance()
        {
            for (int i = 0; i < prefabs.Count; i++)
            {
                // Float Random.Range includes both ends. For SpawnMinMaxCount (2,4) it draws 2.0
                // to 5.0, and truncation gives 2, 3 or 4, with 5 only on an exact 5.0.
                float count = Random.Range(SpawnMinMaxCount.x, SpawnMinMaxCount.y + 1);
                List<ObjectInstance> objectInstance = PoolManager.Instance.CreatePool(prefabs[i], Poolholder, (int)count);
                PlanesObjectInstances.AddRange(objectInstance);
            }

            // A GameManager must sit on this same GameObject. Its map decides whether water and
            // blue aircraft get pools.
            _mapScript = GetComponent<GameManager>().MapScript;
            if (_mapScript.HasWaterPoint)
            {
                for (int i = 0; i < WaterPlanes.Count; i++)
                {
                    float count = Random.Range(SpawnMinMaxCount.x, SpawnMinMaxCount.y + 1);
                    List<ObjectInstance> objectInstance = PoolManager.Instance.CreatePool(WaterPlanes[i], Poolholder, (int)count);
                    PlanesObjectInstances.AddRange(objectInstance);
                }
            }

            if (_mapScript.HasBluePoint)
            {
                for (int i = 0; i < BluePlanes.Count; i++)
                {
                    float count = Random.Range(SpawnMinMaxCount.x, SpawnMinMaxCount.y + 1);
                    List<ObjectInstance> objectInstance = PoolManager.Instance.CreatePool(BluePlanes[i], Poolholder, (int)count);
                    PlanesObjectInstances.AddRange(objectInstance);
                }
            }
        }

        private void AddPlane()
        {
            SetRandomPosition();

            // Every pooled aircraft is flying or waiting to be freed: none is added this time.
            if (PlanesObjectInstances.TrueForAll(p => p.InstanceObject.GetComponent<PlaneController>().UsingInPool))
                return;
            // The retries end because the check above ensures at least one aircraft is free. An
            // empty list also returns there, since TrueForAll is true for no elements.
            GameObject plane = PlanesObjectInstances[Random.Range(0, PlanesObjectInstances.Count)].InstanceObject;
            while (plane.GetComponent<PlaneController>().UsingInPool)
                plane = PlanesObjectInstances[Random.Range(0, PlanesObjectInstances.Count)].InstanceObject;

            // Marked before activation, so a later AddPlane can't pick the same aircraft.
            plane.GetComponent<PlaneController>().UsingInPool = true;
            PoolManager.Instance.ReuseObject(plane, Position, Angle);
        }

        public void SetRandomPosition()
        {
            _rndPosition = Random.Range(0, createPoints.Count);
            // Redraws until the index differs from the previous one, so two spawns in a row never
            // share a point.
            while (_rndPosition.Equals( _rndOldPosition))
                _rndPosition = Random.Range(0, createPoints.Count);

            _rndOldPosition = _rndPosition;

            Vector2 degre = createPoints[_rndPosition].GetComponent<CreationPoint>().Degrees;
            // Float Random.Range includes both ends, so the angle lies from Degrees.x to
            // Degrees.y.
            _rndAngle = Random.Range(degre.x, degre.y);
        }

        public void CountTimeToSetPlaneVisible(PlaneController plane)
        {
            // The wait runs on the manager instead of the aircraft, so it doesn't depend on the
            // aircraft's GameObject staying active.
            StartCoroutine(SetPlaneNonUsinginPool(plane));
        }
        private IEnumerator SetPlaneNonUsinginPool(PlaneController plane)
        {
            yield return new WaitForSeconds(Random.Range(8.0f, 15.0f));
            plane.UsingInPool = false;
        }

        public void TurnOffPlaneSounds()
        {
            foreach (ObjectInstance plane in PlanesObjectInstances)
            {
                // Every pooled aircraft must carry an AudioSource.
                plane.InstanceObject.GetComponent<AudioSource>().Stop();
            }
        }
    }
}

/*
 * Keeps pooled aircraft as one queue per key, with a single instance in each, because CreatePool
 * gives every copy a new key. The key is written on the prefab before cloning, so each clone's
 * PlaneController.InstanceKey leads back to its own queue. ReuseObject uses that key to activate
 * the wrapped clone at a position, and HideToPull uses it to call PoolObject.Destroy and move the
 * clone.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FlightControl
{
    public class PoolManager : MonoBehaviour
    {
        public static PoolManager Instance;
        private Dictionary<int, Queue<ObjectInstance>> poolDictionary = new Dictionary<int, Queue<ObjectInstance>>();
        /// <summary>
        /// The counters are static, so keys keep rising across every CreatePool call and every
        /// PoolManager instance.
        /// </summary>
        private static int _tmpKey;
        private static int _usedKey = -1;

        private void Awake()
        {
            Instance = this;
        }

        public List<ObjectInstance> CreatePool(GameObject prefab, Transform parent, int poolSize)
        {
            List<ObjectInstance> instanceList = new List<ObjectInstance>();

            for (int i = 0; i < poolSize; i++)
            {
                // _usedKey starts at -1, so the first copy gets key 0 and each later copy bumps
                // the counter: 0, 1, 2 and so on.
                int poolKey = _tmpKey;
                if (poolKey.Equals(_usedKey))
                {
                    _tmpKey = _tmpKey + 1;
                    poolKey = _tmpKey;
                    _usedKey = _tmpKey;
                }
                else
                {
                    _usedKey = _tmpKey;
                }

                // Set on the prefab, not the clone. Instantiate copies the field, so the clone
                // made below inherits this key.
                prefab.GetComponent<PlaneController>().InstanceKey = poolKey;

                if (!poolDictionary.ContainsKey(poolKey))
                {
                    poolDictionary.Add(poolKey, new Queue<ObjectInstance>());

                    ObjectInstance newObject = new ObjectInstance(Instantiate(prefab));
                    poolDictionary[poolKey].Enqueue(newObject);

                    newObject.SetParent(parent);
                    instanceList.Add(newObject);
                }
            }
            return instanceList;
        }

        public void ReuseObject(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            int poolKey = prefab.GetComponent<PlaneController>().InstanceKey;

            if (poolDictionary.ContainsKey(poolKey))
            {
                // Dequeue followed by Enqueue returns the queue's only instance and leaves the
                // queue as it was. An unknown key does nothing.
                ObjectInstance objectToReuse = poolDictionary[poolKey].Dequeue();
                poolDictionary[poolKey].Enqueue(objectToReuse);

                objectToReuse.Reuse(position, rotation);
            }
        }

        public void HideToPull(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            int poolKey = prefab.GetComponent<PlaneController>().InstanceKey;

            if (poolDictionary.ContainsKey(poolKey))
            {
                ObjectInstance objectToReuse = poolDictionary[poolKey].Dequeue();
                poolDictionary[poolKey].Enqueue(objectToReuse);

                // Calls the PoolObject's Destroy, then places the object at the given spawn point
                // and angle.
                objectToReuse.Hide(position, rotation);
            }
        }

    }

    public class ObjectInstance
    {
        GameObject gameObject;
        Transform transform;
        bool hasPoolObjectComponent;
        PoolObject poolObjectScript;

        public ObjectInstance(GameObject objectInstance)
        {
            gameObject = objectInstance;
            transform = gameObject.transform;

            // New copies stay inactive until Reuse activates them.
            gameObject.SetActive(false);

            if (gameObject.GetComponent<PoolObject>())
            {
                hasPoolObjectComponent = true;
                poolObjectScript = gameObject.GetComponent<PoolObject>();
            }
        }

        public GameObject InstanceObject { get { return gameObject; } }
        public void Reuse(Vector3 position, Quaternion rotation)
        {
            // OnObjectReuse runs before activation and placement, so its resets are in place when
            // the object appears.
            if (hasPoolObjectComponent)
                poolObjectScript.OnObjectReuse();

            gameObject.SetActive(true);
            transform.position = position;
            transform.rotation = rotation;
        }

        public void Hide(Vector3 position, Quaternion rotation)
        {
            if (hasPoolObjectComponent)
            {
                poolObjectScript.Destroy();
            }
            transform.position = position;
            transform.rotation = rotation;
        }

        public void SetParent(Transform parent)
        {
            transform.parent = parent;
        }
    }
}

/*
 * Base of the scene components kept in the Services1 registry: Awake checks the inspector values,
 * registers the component and runs its own set-up; Start runs the rest of it; OnDestroy takes the
 * component out of the registry again.
 */
using UnityEngine;

namespace ServiceLocator
{
    public abstract class AServices1 : MonoBehaviour, IService1
    {
        protected void Awake()
        {
            AssertVariables();
            RegisterService();
            InitAwake();
        }

        protected void Start()
        {
            InitStart();
        }

        protected virtual void OnDestroy()
        {
            DeregisterService();
        }

        protected abstract void AssertVariables();
        protected abstract void InitAwake();
        protected abstract void InitStart();
        protected abstract void RegisterService();
        protected abstract void DeregisterService();
    }
}

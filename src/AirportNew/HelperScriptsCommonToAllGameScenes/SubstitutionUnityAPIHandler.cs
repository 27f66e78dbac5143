/*
 * Stands in for Unity's Awake/Start calls of a level's controllers: the level controller registers them and
 * runs their OnAwake (or OnStart) in the order it registered them. An object that is not IAwakable/IStartable
 * arrives as null (callers register "x as IAwakable") and is left out. Dispose empties the registry.
 */
using System;
using System.Collections.Generic;
using AirportNew.CommonInterfaces;

namespace AirportNew.HelperScriptsCommonToAllGameScenes
{
    public class SubstitutionUnityAPIHandler : ISubmitionAwakableAndStartAPIHandler, IDisposable
    {
        private List<IAwakable> _awakableObjects;
        private List<IStartable> _startableObjects;

        public SubstitutionUnityAPIHandler()
        {
            _awakableObjects = new List<IAwakable>();
            _startableObjects = new List<IStartable>();
        }

        public void RegistrateAwakableObject(IAwakable obj)
        {
            if (obj != null)
                _awakableObjects.Add(obj);
        }

        public void DeregistrateAwakableObject(IAwakable obj)
        {
            _awakableObjects.Remove(obj);
        }

        public void CallAwakableObjects()
        {
            for (int i = 0; i < _awakableObjects.Count; i++)
            {
                _awakableObjects[i].OnAwake();
            }
        }

        public void RegistrateStartableObject(IStartable obj)
        {
            if (obj != null)
                _startableObjects.Add(obj);
        }

        public void DeregistrateStartableObject(IStartable obj)
        {
            _startableObjects.Remove(obj);
        }

        public void CallStartableObjects()
        {
            for (int i = 0; i < _startableObjects.Count; i++)
            {
                _startableObjects[i].OnStart();
            }
        }

        public void Dispose()
        {
            _awakableObjects.Clear();
            _startableObjects.Clear();
        }
    }
}

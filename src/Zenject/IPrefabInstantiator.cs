/*
 * Instantiate returns an enumerator of GameObject rather than the object itself, so the caller
 * must advance it to obtain the instance; the prefab and its arguments are read separately.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zenject
{
    public interface IPrefabInstantiator
    {
        IEnumerator<UnityEngine.GameObject> Instantiate(
            List<TypeValuePair> args);

        UnityEngine.Object GetPrefab();

        List<TypeValuePair> ExtraArguments { get; }

        GameObjectCreationParameters GameObjectCreationParameters
        {
            get;
        }
    }
}

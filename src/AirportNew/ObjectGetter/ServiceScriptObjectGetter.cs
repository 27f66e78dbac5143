/*
 * Static accessor returning the most recently awakened instance, or null before any Awake has run.
 */
using UnityEngine;

namespace AirportNew.ObjectGetter
{
    public class ServiceScriptObjectGetter : MonoBehaviour
    {
        private static ServiceScriptObjectGetter _instance;

        private void Awake() => _instance = this;

        public static ServiceScriptObjectGetter GetInstance() => _instance;
    }
}

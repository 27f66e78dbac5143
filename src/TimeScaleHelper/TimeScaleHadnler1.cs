/*
 * Exposes the most recently awakened handler through a static field and stops or restarts game
 * time by setting Time.timeScale to 0 or 1. After the handler is destroyed, GetInstanse returns
 * null.
 */
using UnityEngine;

namespace TimeScaleHelper
{
    public class TimeScaleHadnler1 : MonoBehaviour
    {
        private static TimeScaleHadnler1 instanse;

        private void Awake()
        {
            instanse = this;
        }

        public static TimeScaleHadnler1 GetInstanse()
        {
            return instanse;
        }

        public void StopGameTime()
        {
            Time.timeScale = 0f;
        }

        public void StartGameTime()
        {
            Time.timeScale = 1f;
        }

        public bool IsGameTimeStoped()
        {
            // Only an exact 0 counts as stopped, so a scale such as 0.5 reads as running.
            return Time.timeScale == 0f;
        }

        private void OnDestroy()
        {
            instanse = null;
        }
    }
}

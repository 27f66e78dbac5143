/*
 * A MonoBehaviour whose Zenject-injected Construct method stores an ISoundManager in a private
 * field; its Start method has an empty body.
 */
using AirportNew.SoundManager;

using UnityEngine;

using Zenject;

namespace AirportNew.InitializerOnInit
{
    public class Initialzer : MonoBehaviour
    {
        private ISoundManager _soundManager;

        [Inject]
        public void Construct(ISoundManager soundManager)
        {
            _soundManager = soundManager;
        }

        private void Start()
        {

        }
    }
}

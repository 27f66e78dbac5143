/*
 * Creates the voice and sound sources at startup, keeps the screen from sleeping and targets 60
 * frames per second.
 */
using UnityEngine;

public class InitializeComponents1 : MonoBehaviour
{
    private void Awake()
    {
        SoundInit();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
    }

    private void SoundInit()
    {
        VoiceObjectCreator.CreateVoiceSource();
        SoundSourceCreator.CreateSoundSource();
    }
}

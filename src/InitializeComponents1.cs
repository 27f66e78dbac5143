using Assets.Game.Code.Scripts.MusicAndSound;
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
        VoiceObjectCreator1.CreateVoiceSource();
        SoundSourceCreator1.CreateSoundSource();
    }
}

/*
 * Scene singleton that picks an alarm clip from AlarmClocks according to the language.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public static Test Instance;

    public AudioClip[] AlarmClocks;

    void Awake()
    {
        Instance = this;
    }

    public AudioClip GetAlarmName(Languages.Language currentLanguage)
    {
        AudioClip alarm = new AudioClip();


        // Russian and Ukrainian share clip 0, and the other languages take indexes 1 to 9, so
        // AlarmClocks needs at least ten clips. A language not listed returns the clip created
        // before the switch.
        switch (currentLanguage)
        {
            case Languages.Language.Russian:
                alarm = AlarmClocks[0];
                break;
            case Languages.Language.Ukrainian:
                alarm = AlarmClocks[0];
                break;
            case Languages.Language.English:
                alarm = AlarmClocks[1];
                break;
            case Languages.Language.Spanish:
                alarm = AlarmClocks[2];
                break;
            case Languages.Language.Portuguese:
                alarm = AlarmClocks[3];
                break;
            case Languages.Language.Italian:
                alarm = AlarmClocks[4];
                break;
            case Languages.Language.German:
                alarm = AlarmClocks[5];
                break;
            case Languages.Language.Polish:
                alarm = AlarmClocks[6];
                break;
            case Languages.Language.Arabic:
                alarm = AlarmClocks[7];
                break;
            case Languages.Language.French:
                alarm = AlarmClocks[8];
                break;
            case Languages.Language.Chinese:
                alarm = AlarmClocks[9];
                break;
        }

        return alarm;
    }
}

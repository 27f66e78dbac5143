/*
 * Lets the dog's animation or other scripts start a named voice line, call a method of this
 * component by name after a delay through Invoke, and, through TriggerAction, set IsTalking and
 * raise PayTheFare.
 */
using UnityEngine;

public class DogTalkController1 : MonoBehaviour {

    private SoundManager1 sounds;
    private Dog1 dog;

    private void Awake()
    {
        dog = gameObject.GetComponent<Dog1>();
    }

    private void Start()
    {
        sounds = SoundManager1.Instanse;
    }
   
	public void StartPlaying(string nameOfTalk)
    {     
        SoundManager1.Instanse.Play(nameOfTalk);
    }

    public void StartInvokePlaying(string action, float time)
    {
        Invoke(action, time);
    }

    public void TriggerAction()
    {
        dog.Animator.SetBool("IsTalking", true);
        EventsManager1.Instance.TriggerEvent("PayTheFare");
    }
}

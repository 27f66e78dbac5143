/*
 * Runs a scripted tutorial as a state machine that Update advances once per frame by dispatching
 * on State. One-shot states switch to INBETWEEN_STATE before starting their work, so they act only
 * once, and tween callbacks move the flow on. In each round a plane flies to its breakpoint, then
 * a finger hint loops toward the breakpoint or target. State is public, so the hint states end
 * only when it is assigned from outside. COMPLETED_STATE advances the round, and after four rounds
 * the game level fades in.
 */
using UnityEngine;
using System.Collections;
using FlightControl;
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class TutorialManager : MonoBehaviour
{
    public TutorialState State;
    public MyMap Map;
    /// <summary>
    /// One index into Planes, Breakpoints and TargetPoints together, so each array needs at least
    /// four entries.
    /// </summary>
    int _currentIndex;
    /// <summary>
    /// Seconds spent in the current hint state; zero or less makes HintTimer start the hint
    /// animation.
    /// </summary>
    float _time;
    /// <summary>
    /// Set by PlayHint when a hint finishes, telling HintTimer to reset _time so the hint replays.
    /// </summary>
    bool _testHint;
    public float time
    {
        get
        {
            return _time;
        }
        set
        {
            _time = value;
        }
    }

    public Transform Finger;
    Vector3 _fingerStartPosition;

    public Transform[] Breakpoints;
    public Transform[] TargetPoints;
    public PlaneController[] Planes;
    public Transform CurrentPoint;

    void Start()
    {
        State = TutorialState.BREAKFLY_STATE;
        _fingerStartPosition = Finger.position;
    }

    void Update()
    {
        SwitchState();
    }

    void SwitchState()
    {
        switch (State)
        {
            case TutorialState.BREAKFLY_STATE:
                State = TutorialState.INBETWEEN_STATE;
                MovePlaneToBreakpoint();
                break;
            case TutorialState.PLANEHINT_STATE:
                HintTimer(Breakpoints[_currentIndex].position);
                break;
            case TutorialState.TARGETHINT_STATE:
                HintTimer(TargetPoints[_currentIndex].position);
                break;
            case TutorialState.TARGETFLY_STATE:
                State = TutorialState.INBETWEEN_STATE;
                MovePlaneToFinalpoint();
                break;
            case TutorialState.COMPLETED_STATE:
                State = TutorialState.INBETWEEN_STATE;
                _currentIndex++;
                CheckProcess();
                break;
            case TutorialState.INBETWEEN_STATE:
                break;
        }
    }

    void MovePlaneToBreakpoint()
    {
        Planes[_currentIndex].gameObject.GetComponent<AudioSource>().Play();
        // The three-second linear flight ends by zeroing _time, so the first hint starts on the
        // next frame.
        Planes[_currentIndex].transform.DOMove(Breakpoints[_currentIndex].position, 3).SetEase(Ease.Linear).OnComplete(delegate
        {
            _time = 0;
            State = TutorialState.PLANEHINT_STATE;
        });
    }

    void MovePlaneToFinalpoint()
    {
        var curPlane = Planes[_currentIndex];
        curPlane.transform.SetParent(CurrentPoint);
        curPlane.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = false;
        curPlane.Attention.GetComponent<Animator>().SetTrigger("obstacle");
        AudioController.PlaySound("voskrichatelnii znak", AudioController.StreamGroup.FX, 1f, false, 1f);
        curPlane.OnTap(CurrentPoint);
    }

    void HintTimer(Vector3 currentTarget)
    {
        // With _time at 0 the hint starts, then _time grows each frame and only falls back to 0
        // when _testHint replays it.
        if (_time <= 0)
        {
            StopAllCoroutines();
            StartCoroutine(PlayHint(currentTarget));
        }
        _time += Time.deltaTime;
        if (_testHint)
        {
            _testHint = false;
            _time = 0;
        }
    }

    IEnumerator PlayHint(Vector3 endValue)
    {
        // MoveTowards at 5 units per second lands exactly on the target, so this loop ends.
        while (Finger.position != endValue)
        {
            Finger.position = Vector3.MoveTowards(Finger.position, endValue, 5 * Time.deltaTime);
            yield return null;
        }
        Vector3 newScale = new Vector3(0.2f, 0.2f, 1);
        Vector3 prevScale = new Vector3(0.3f, 0.3f, 1);
        while (Finger.localScale != newScale)
        {
            // Lerp only approaches newScale, but Unity's vector inequality ignores tiny
            // differences, which lets the loop finish.
            Finger.localScale = Vector3.Lerp(Finger.localScale, newScale, 7 * Time.deltaTime);
            yield return null;
        }
        while (Finger.localScale != prevScale)
        {
            Finger.localScale = Vector3.Lerp(Finger.localScale, prevScale, 7 * Time.deltaTime);
            yield return null;
        }
        while (Finger.position != _fingerStartPosition)
        {
            Finger.position = Vector3.MoveTowards(Finger.position, _fingerStartPosition, 5 * Time.deltaTime);
            yield return null;
        }
        // Pause two seconds before asking HintTimer for a replay.
        yield return new WaitForSeconds(2);
        _testHint = true;
    }

    void CheckProcess()
    {
        // After the fourth completion the index is 4, so the tutorial ends.
        if (_currentIndex == 4)
        {
            StartCoroutine("GoToGame");
        }
        else
        {
            State = TutorialState.BREAKFLY_STATE;
            return;
        }
    }

    IEnumerator GoToGame()
    {
        // BeginFade returns the fade duration, and the level loads only after that wait.
        float fadeTime = FlightEnterScript.Instance.BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        FlightEnterScript.Instance.LoadGameLevel();
    }
}

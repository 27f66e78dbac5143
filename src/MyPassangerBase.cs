/*
 * Seats a passenger character on its chair and manages its presentation. It parents the character
 * to the chair's sit point, sets its sorting layers, and fires animator triggers. SetChair must
 * come before SetLayer, SetParent or a Belt animation, since they all read the chair.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.PassangersSeatingsMiniGame.Character;
using UnityEngine;

public class MyPassangerBase : MonoBehaviour {

    [SerializeField]
    private Passanger _passanger;

    private MyChair _chair;

    [SerializeField]
    private List<SpriteRenderer> _spriteRendererContainer;

    private Animator _animator;

    protected bool _isComplete = false;

    public void Awake() {
        _animator = GetComponent<Animator>();
        // Replaces the serialized list with the SM_Passenger component's renderers, so a missing
        // component fails here.
        _spriteRendererContainer = GetComponent<SM_Passenger>().GetSpriteRendererContainer();
    }


    /// <summary>
    /// The trigger name is the enum value's name. Belt also animates the chair.
    /// </summary>
    public void SwitchAnimation(PersAnim anim) {
        _animator.SetTrigger(anim.ToString());
        switch (anim) {
            case PersAnim.Belt:
                _chair.SwitchAnimation(ChairAnim.Belt);
                break;
        }
    }

    /// <summary>
    /// Passing false keeps local values, and the position is then zeroed onto the sit point. With
    /// scale on, Peppa and George get 0.475 and others 0.575. The 13° z tilt is always applied.
    /// </summary>
    public void SetParent(bool scale = false) {
        transform.SetParent(_chair.GetSitPoint(), false);
        transform.localPosition = Vector2.zero;
        if(scale) {
            if (GetPassangerType() == Passanger.Peppa || GetPassangerType() == Passanger.George)
                transform.localScale = new Vector3(0.475f, 0.475f, 1f);
            else
                transform.localScale = new Vector3(0.575f, 0.575f, 1f);
        }
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 13f);
    }

    /// <summary>
    /// Even chair ids use the mid-ground layer and odd ids the foreground layer. Null renderers are
    /// skipped.
    /// </summary>
    public void SetLayer() {
        string layerName = string.Empty;
        switch (_chair.id) {
            case 0:
            case 2:
            case 4:
            case 6:
                layerName = "Salon/Character_MG";
                break;
            case 1:
            case 3:
            case 5:
            case 7:
                layerName = "Salon/Character_FG";
                break;
        }

        for (var i = 0; i < _spriteRendererContainer.Count; i++)
            if (_spriteRendererContainer[i] != null)
                _spriteRendererContainer[i].sortingLayerName = layerName;
    }

    public void SetChair(MyChair chair) {
        _chair = chair;
    }

    public Passanger GetPassangerType() {
        return _passanger;
    }

    public MyChair GetChair() {
        return _chair;
    }

    public bool IsComplete() {
        return _isComplete;
    }
}

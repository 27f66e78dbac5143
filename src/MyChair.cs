/*
 * A chair that tints its backrest sprite through a ColorSetterHandler and fires animator triggers
 * named after ChairAnim values. Both helpers are set in Awake, so SetColor and SwitchAnimation
 * need Awake to have run first.
 */
using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;
using UnityEngine;

public class MyChair : MonoBehaviour, IColorSettable
{
    public int id;
    [SerializeField]
    private Transform sitPoint;
    [SerializeField]
    private SpriteRenderer _back;
    private ColorsEnum _backrestColor;
    private ColorSetterHandler _colorHandler;
    private Animator _animator;

    void Awake()
    {
        InitVariables();
    }

    public void SwitchAnimation(ChairAnim anim)
    {
        // The trigger name is the enum member's name, so each ChairAnim member needs a trigger of
        // that name.
        _animator.SetTrigger(anim.ToString());
    }

    public Transform GetSitPoint()
    {
        return sitPoint;
    }

    public void SetColor(ColorsEnum color)
    {
        _backrestColor = color;
        _colorHandler.SetColor(color);
    }

    private void InitVariables()
    {
        _animator = GetComponent<Animator>();
        _colorHandler = new ColorSetterHandler(_back);
    }
}

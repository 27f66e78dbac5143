/*
 * Registers itself as the static Instance in Awake, so other code reaches whichever object woke
 * last.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class Clouds : MonoBehaviour
{
    static public Clouds Instance;

    List<Transform> cloudsList;

    public Clouds()
    {
    }

    private void Awake()
    {
        Instance = this;
    }

    public void Init(List<Transform> cloudsList)
    {

    }

    public void Process()
    {
    }
}

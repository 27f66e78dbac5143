/*
 * Defines scene controllers that move on to the next scene after four counted taps. A takeoff and
 * landing variant also moves on when its flight animation nearly ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public abstract class ANGSController1 : MonoBehaviour
{
    protected int count;

    /// <summary>
    /// LoadNext fires only while count is exactly 4, and subclasses decide when count rises.
    /// </summary>
    protected virtual void Update()
    {
        if (count == 4)
            LoadNext();
    }

    protected virtual void LoadNext()
    {
    }

}

public class ATakeOffLanding1 : ANGSController1
{
    protected Animator animator;

    #region Protected Methods

    protected virtual void Awake()
    {
        animator = GameObject.FindGameObjectWithTag("flyAnimation").GetComponent<Animator>();
    }

    protected override void Update()
    {
        // normalizedTime reaches 1 at the end of one pass of the layer 0 animation, so 0.99 marks
        // the last one percent.
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
            LoadNext();
        if (Input.GetMouseButtonDown(0))
            count++;
        base.Update();
    }
    #endregion
}

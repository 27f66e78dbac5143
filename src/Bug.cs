/*
 * Drives a clickable bug sprite that drops to a floor point, then walks horizontally to a target x
 * and destroys itself. Clicking the bug flips it upside down, halts its movement and blocks
 * further clicks. After a random delay it flips back, resumes walking and accepts clicks again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class Bug : MonoBehaviour
{
    bool block;

    public delegate void Action();

    enum AnimState
    {
        bug_walk,
        bug_upside_down,
        bug_upside_down_idle,
        bug_downside_up
    }

    public Animator animator;

    /// <summary>
    /// DropBug lands the bug on floor. The walk target shares its y, so the run that follows is
    /// purely horizontal.
    /// </summary>
    Vector3 floor = new Vector3(4.5f, -2.7f);
    Vector3 _targetPos = new Vector3(-8.5f, -2.7f);

    public void Start()
    {
        animator.enabled = true;
    }

    public void DropBug()
    {
        StartCoroutine(MoveTowardsTo(transform, floor, 5f, () => 
        {
            transform.rotation = Quaternion.Euler(Vector3.zero);
            GameObject.Find("bug_body").GetComponent<SpriteRenderer>().enabled = true;

            StartCoroutine(_Run());     

        }));
    }

    public void BugDestroy()
    {
        Destroy(this.gameObject);
    }

    public void OnMouseDown()
    {
        if (block)
            return;

        block = true;
        StopAllCoroutines();
        animator.Play("bug_upside_down");
        // Random.Range with float bounds gives a delay between 1 and 3 seconds, so how long the
        // bug stays flipped varies per click.
        Invoke("BugFlipUp", Random.Range(1f, 3f));
    }

    void BugFlipUp()
    {
        if (!animator)
            return;

        animator.Play("bug_downside_up");
        Invoke("BugRun", 0.2f);
    }

    void BugRun()
    {
        try
        {
            animator.Play("bug_walk");
            StartCoroutine(_Run());
            block = false;
        }
        catch { }
    }

    IEnumerator _Run()
    {
        while (Mathf.Abs(transform.position.x - _targetPos.x) > 0.01f)
        {
            transform.position = Vector2.MoveTowards(transform.position, _targetPos, 4f * Time.deltaTime);
            yield return null;
        }

        BugDestroy();
    }

    /// <summary>
    /// The transform check ends the loop and skips the callback if the object was destroyed
    /// mid-move.
    /// </summary>
    IEnumerator MoveTowardsTo(Transform transform, Vector3 position, float speed, Action action)
    {
        while (transform && transform.position != position)
        {
            transform.position = Vector3.MoveTowards(transform.position, position, speed * Time.deltaTime);
            yield return null;
        }

        if (transform && action != null)
            action();
    }
}

/*
 * Handles clicks during the tutorial's two selection steps. In the plane-hint step a 2D point test
 * picks an aircraft and remembers its tag. In the target-hint step a 3D raycast picks a landing
 * point whose tag must match that one, and each match advances TutorialManager.State.
 */
using System.Collections;
using FlightControl;
using UnityEngine;


public class TutorialInput : MonoBehaviour
{
    private TutorialManager _tutorialManager;
    private string _planeTag;
    private string _pointTag;

    private void Awake()
    {
        _tutorialManager = GetComponent<TutorialManager>();
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The target check runs first, so the click that picks the aircraft and moves to the
            // target step isn't also read as a target pick.
            if(_tutorialManager.State == TutorialState.TARGETHINT_STATE)
                CheckCollider();

            if (_tutorialManager.State == TutorialState.PLANEHINT_STATE)
                CheckCollider2D();
        }
    }

    private void CheckCollider2D()
    {
        Vector3 rayPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Vector2 p = new Vector2(rayPosition.x, rayPosition.y);

        Collider2D c = Physics2D.OverlapPoint(p);
        if (c!=null)
        {
            // CheckCollider later compares this tag with the landing point's tag.
            _planeTag = c.tag;

            _tutorialManager.time = 0;
            _tutorialManager.State = TutorialState.TARGETHINT_STATE;
            // Any 2D collider under the cursor is treated as the aircraft, so it must have a
            // PlaneController with at least three sprites.
            c.gameObject.GetComponent<PlaneController>().PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = true;
            c.gameObject.GetComponent<PlaneController>().TutorialLendingLights(true);
            StartCoroutine(HideLendingLights(c.gameObject.GetComponent<PlaneController>()));
        }
    }

    private void CheckCollider()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            // Landing points sit two levels below a LendingArea. A tag mismatch leaves the state
            // unchanged, so the player can click again.
            if (hit.collider != null && hit.collider.transform.parent.parent.GetComponent<LendingArea>() != null)
            {
                _pointTag = hit.collider.tag;

                if (_pointTag == _planeTag)
                {
                    _tutorialManager.State = TutorialState.TARGETFLY_STATE;
                    _tutorialManager.CurrentPoint = hit.collider.transform;
                }
            }
        }
    }

    private IEnumerator HideLendingLights(PlaneController script)
    {
        // Lights stay on for 2 seconds.
        yield return new WaitForSeconds(2.0f);
        script.TutorialLendingLights(false);
    }
}

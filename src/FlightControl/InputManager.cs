/*
 * Turns mouse or touch clicks into the select-then-land flow. A raycast hit on an aircraft
 * collider selects its parent PlaneController, highlights it and remembers its tag, while a hit on
 * a coloured zone records that colour. When the selected aircraft's tag equals the zone colour,
 * the aircraft is handed to the zone's parent and lands, either at once or after it leaves an
 * obstacle. Input stops once GameManager.IsOver is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FlightControl
{
    public class InputManager : MonoBehaviour
    {
        /// <summary>
        /// Public and static, so other scripts can see whether an aircraft is selected; it is
        /// cleared once a landing is issued.
        /// </summary>
        public static bool PlaneTapped;

        private PlaneController PlaneScript;
        private bool _helicopterTapped;
        private string planeTag, pointTag;
        /// <summary>
        /// The previously selected aircraft, whose highlight sprite is switched off when another is
        /// picked, so only one aircraft stays highlighted.
        /// </summary>
        private PlaneController _oldPlane;

        private void Update()
        {
            if (GameManager.IsOver)
                return;

            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Uses 3D physics, so aircraft and zones need 3D colliders on a child of the
                // object that holds PlaneController or the zone.
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider != null)
                    {
                        switch (hit.collider.tag)
                        {
                            case "plane":
                                // Aircraft that are already landing are ignored, so one cannot be
                                // reassigned mid-landing.
                                if (hit.collider.transform.parent.GetComponent<PlaneController>().InUse) return;
                                if (_oldPlane != null)
                                {
                                    _oldPlane.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                PlaneTapped = true;
                                _helicopterTapped = false;
                                // Clears any earlier zone tap, so a zone must be tapped after the
                                // aircraft.
                                pointTag = string.Empty;
                                PlaneScript = hit.collider.transform.parent.GetComponent<PlaneController>();
                                PlaneScript.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = true;
                                PlaneScript.ShowLendingLights(true);
                                // The aircraft object's tag is its colour, which is later compared
                                // with the tag of the tapped zone.
                                planeTag = PlaneScript.tag;
                                _oldPlane = PlaneScript;
                                break;
                            case "helicopter":
                                if (hit.collider.transform.parent.GetComponent<PlaneController>().InUse) return;
                                if (_oldPlane != null)
                                {
                                    _oldPlane.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                PlaneTapped = true;
                                _helicopterTapped = true;
                                pointTag = string.Empty;
                                PlaneScript = hit.collider.transform.parent.GetComponent<PlaneController>();
                                PlaneScript.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = true;
                                PlaneScript.ShowLendingLights(true);
                                // Only helicopters have their landing lights hidden again, two
                                // seconds after selection.
                                StartCoroutine(HideLendingLights(PlaneScript));
                                planeTag = PlaneScript.tag;
                                _oldPlane = PlaneScript;
                                break;
                            case "blue":
                                pointTag = "blue";
                                break;
                            case "green":
                                pointTag = "green";
                                break;
                            case "red":
                                pointTag = "red";
                                break;
                            case "yellow":
                                pointTag = "yellow";
                                break;
                        }

                        // A match needs a selected aircraft and a zone tapped in the same colour;
                        // tapping an aircraft clears pointTag, so that tap alone never matches.
                        if (PlaneTapped && planeTag == pointTag && pointTag != "plane" && pointTag != "helicopter")
                        {
                            PlaneTapped = false;
                            // Selection state is cleared before landing so the next tap starts a
                            // fresh selection.
                            PlaneScript.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled = false;
                            planeTag = string.Empty;
                            pointTag = string.Empty;

                            if (_helicopterTapped)
                            {
                                _helicopterTapped = false;
                                PlaneScript.Helicopter = true;
                            }
                            // InUse blocks reselection, and setting KeepMoving to false halts the
                            // aircraft unless the obstacle branch sets it back.
                            PlaneScript.InUse = true;
                            PlaneScript.KeepMoving = false;
                            // The aircraft is reparented to the zone's parent, while LendingArea
                            // sits one level higher on the zone's grandparent.
                            PlaneScript.transform.SetParent(hit.collider.transform.parent);
                            hit.collider.transform.parent.parent.GetComponent<LendingArea>().Test(hit.collider.transform.parent);

                            // An aircraft inside an obstacle keeps flying faster until it is clear
                            // and then lands; otherwise it lands at once.
                            if (PlaneScript.InObstacle)
                            {
                                PlaneScript.KeepMoving = true;
                                StartCoroutine(WaitForSafePathFinding(PlaneScript, hit.collider.transform.parent));
                            }
                            else
                            {
                                PlaneScript.Attention.GetComponent<Animator>().SetTrigger("obstacle");
                                AudioController.PlaySound("voskrichatelnii znak", AudioController.StreamGroup.FX, 1f, false, 1f);

                                PlaneScript.OnTap(hit.collider.transform.parent);
                            }
                        }
                    }
                }
            }
        }
        private IEnumerator WaitForSafePathFinding(PlaneController script, Transform target)
        {
            // Speed goes up by 1 while waiting and down by the same amount afterwards, which
            // restores the original speed.
            script.Speed += 1;
            script.Attention.GetComponent<Animator>().SetTrigger("obstacle");
            AudioController.PlaySound("voskrichatelnii znak", AudioController.StreamGroup.FX, 1f, false, 1f);

            while (script.InObstacle)
            {
                // Checks once per frame until InObstacle turns false.
                yield return null;
            }

            script.Speed -= 1;
            script.KeepMoving = false;
            script.OnTap(target);
        }

        private IEnumerator HideLendingLights(PlaneController script)
        {
            yield return new WaitForSeconds(2f);
            script.ShowLendingLights(false);
        }
    }
}

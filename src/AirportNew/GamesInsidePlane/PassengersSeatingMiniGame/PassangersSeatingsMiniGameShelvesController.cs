/*
 * Drives a serialized list of Shelf objects. It forwards OnAwake and AssertVariables to every
 * shelf and colors the shelves from a color array. It also hands out the next free slot to throw a
 * bag into, marking that slot full as it does so.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassangersSeatingsMiniGameShelvesController : ABaseController, IAwakable, IPassangersSeatingsMiniGameShelvesController
    {
        [SerializeField] private List<Shelf> _shelves;
        
        public void OnAwake()
        {
            for (var i = 0; i < _shelves.Count; i++)
            {
                _shelves[i].OnAwake();
            }
        }

        public override void AssertVariables()
        {
            for (var i = 0; i < _shelves.Count; i++)
            {
                _shelves[i].AssertVariables();
            }
        }

        public void SetShelvesColors(ColorsEnum[] colors)
        {
            for (var i = 0; i < colors.Length; i++)
            {
                // Two colors go to each shelf, since index i maps to shelf i / 2, so colors 0 and
                // 1 both go to shelf 0 and the second call follows the first. Six colors therefore
                // need at least three shelves.
                _shelves[i / 2].SetColor(colors[i]);
            }
        }

        public Vector3 GetPositionToThrow()
        {
            var positionToThrow = Vector3.zero;
            // The loop scans shelves in list order and takes the first one not reported occupied.
            // It uses the left slot if that is empty, otherwise the right, and marks the chosen
            // slot full. If every shelf is occupied, the result stays Vector3.zero and nothing is
            // marked.
            for (var i = 0; i < _shelves.Count; i++)
            {
                if (!_shelves[i].IsShelfOccupied())
                {
                    if (_shelves[i].IsLeftContainerEmpty())
                    {
                        positionToThrow = _shelves[i].GetleftPosToThrowBag();
                        _shelves[i].SetLeftContainerFull();
                        break;
                    }
                    positionToThrow = _shelves[i].GetrightPosToThrowBag();
                    _shelves[i].SetRightContainerFull();
                    break;
                }
            }

            return positionToThrow;
        }
    }
}

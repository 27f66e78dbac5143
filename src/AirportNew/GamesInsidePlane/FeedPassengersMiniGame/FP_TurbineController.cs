/*
 * Animates the turbine by swapping its sprite every frame, alternating between the first two
 * sprites in the list.
 */
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;
using UnityEngine;
using DG.Tweening;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_TurbineController : ABaseController, IFP_TurbineController
    {
        [SerializeField]
        private List<Sprite> _spritesOfTurbineContainer;
        [Header("=====Sprite Renderer=====")]
        [SerializeField]
        private SpriteRenderer _turbineSprRendere;

        private int index;

        public override void AssertVariables() { }


        public void StartTurbine()
        {
        }

        private void Update()
        {
            // Post-increment shows sprite index and then advances it. The reset at 2 keeps the
            // cycle at 0, 1, 0, 1, so the list needs at least two sprites, and the speed follows
            // the frame rate.
            _turbineSprRendere.sprite = _spritesOfTurbineContainer[index++];

            if (index == 2)
            {
                index = 0;
            }
        }
    }
}

/*
 * Ticket hint objects whose collider is on only while the hint shows. TicketPromptAnimObject grows
 * the ticket and plays an Animator trigger through AnimatorTrellBehaviour. TicketPromptObject uses
 * the static ForDalrivikLoader.CRUTCH_TMP in OnAwake to choose between moving the ticket along
 * _wayPoints with DoPathBehaviour and pulsing it with ScaleBehaviour. ShowPrompts(bool) reads that
 * flag again to choose its cast, so the flag must keep the value it had at OnAwake; otherwise the
 * cast gives null and the call throws.
 */
using AirPortNew.DeveloperScene;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using System.Collections.Generic;
    using UnityEngine;
    using DG.Tweening;
    using CommonInterfaces;

    public class TicketPromptAnimObject : APromptObject, IPromptableObject
    {
        [SerializeField]
        private BoxCollider2D _collider;
        
        [SerializeField]
        private List<Vector3> _wayPoints;

        [SerializeField]
        private Animator _animator;


        public TicketPromptAnimObject()
        {
        }


        public override void OnAwake()
        {
            base.OnAwake();

            // Uses the scale recorded by base.OnAwake, so the base call must stay first.
            _behaviour = new AnimatorTrellBehaviour(transform, _animator, _startScale);
        }


        /// <summary>
        /// Lets callers turn tapping on or off without starting or stopping the behaviour.
        /// </summary>
        public void SwitchBoxCollider(bool detector)
        {
            _collider.enabled = detector;
        }


        public override void ShowPrompts()
        {
            // Enabling the 2D collider lets pointer raycasts hit the ticket, so taps reach
            // OnPointerDown only while the hint is shown.
            _collider.enabled = true;

            _behaviour.StartExecuteBehaviour();
        }


        public override void ShowPrompts(bool detector)
        {
            _collider.enabled = true;

            (_behaviour as AnimatorTrellBehaviour).SetDetector(detector);

            _behaviour.StartExecuteBehaviour();
        }


        public override void StopShowPrompts()
        {
            _collider.enabled = false;

            _behaviour.StopExecuteBehaviour();
        }
    }
    
    
    public class TicketPromptObject : APromptObject, IPromptableObject
    {
        [SerializeField]
        private BoxCollider2D _collider;
        
        /// <summary>
        /// Local-space points, handed to DoPathBehaviour only when the path mode is chosen.
        /// </summary>
        [SerializeField]
        private List<Vector3> _wayPoints;


        public TicketPromptObject()
        {
        }


        public override void OnAwake()
        {
            base.OnAwake();

            if (ForDalrivikLoader.CRUTCH_TMP == TypeOfPrompt.TICKET_PATH)
            {
                _behaviour = new DoPathBehaviour(transform, _wayPoints, _startScale);
            }
            else
            {
                _behaviour = new ScaleBehaviour(transform, _startScale);
            }
        }


        public void SwitchBoxCollider(bool detector)
        {
            _collider.enabled = detector;
        }


        public override void ShowPrompts()
        {
            _collider.enabled = true;

            _behaviour.StartExecuteBehaviour();
        }


        public override void ShowPrompts(bool detector)
        {
            _collider.enabled = true;

            if (ForDalrivikLoader.CRUTCH_TMP == TypeOfPrompt.TICKET_PATH)
            {
                (_behaviour as DoPathBehaviour).SetDetector(detector);
            }
            else
            {
                (_behaviour as ScaleBehaviour).SetDetector(detector);
            }

            _behaviour.StartExecuteBehaviour();
        }


        public override void StopShowPrompts()
        {
            _collider.enabled = false;

            _behaviour.StopExecuteBehaviour();
        }
    }
}

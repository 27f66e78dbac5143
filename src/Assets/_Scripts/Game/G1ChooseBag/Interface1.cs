/*
 * Holds scene references for the submit, quest and menu buttons, the conveyor, the chooser, the
 * progress bar and the quest panel. It also re-enables the submit button's collider after a delay.
 */
using System.Collections;
using Assets._Scripts.All;
using UnityEngine;

namespace Assets._Scripts.Game.G1ChooseBag
{
    public class Interface1 : MonoBehaviour {
        public Button SubmitButton;
        public Button ShowQuestButton;
        public Button MenuButton;

        public Conveyor1 Conveyor;
        public Choser1 Choser;
        public ProgressBar1 ProgressBar;

        private static Animator DoterAnimator;
        

        public QuestPanel1 QuestPanel;


        void Start () {

        }

        /// <summary>
        /// Used after a wrong submit: waits t seconds, then sets the collider, to enabled by
        /// default.
        /// </summary>
        public IEnumerator _SubmitButtonEnabled(float t, bool enabled = true)
        {
            yield return new WaitForSeconds(t);
            SubmitButton.GetComponent<BoxCollider>().enabled = enabled;
        }

        private static void PeppaSpeak()
        {
            
        }

        private static void PeppaStopSpeak()
        {
            
        }

        public void OnDestroy() {
            // The field is static, so clearing it here stops a stale reference from outliving this
            // object.
            DoterAnimator = null;
        }
        
    }
}

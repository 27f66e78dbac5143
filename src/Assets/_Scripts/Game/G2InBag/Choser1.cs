/*
 * Slides child transforms like a carousel: the shown child sits at local zero, and its neighbors
 * wait at the positions children 0 and 3 had at Start. Each move runs two _Move coroutines at
 * once, one sending the current child to a side and one bringing its neighbor to the center.
 * _moveLock blocks new moves until both finish. In 2+ mode, the second coroutine to finish fires a
 * left or right trigger through EventsManager1.
 */
using System.Collections;
using UnityEngine;

namespace Assets._Scripts.Game.G2InBag
{
    internal class Choser1 : MonoBehaviour {

		public float Speed;
	    /// <summary>
	    /// Both start true; CanLeft turns false only at index 0, and CanRight only at the last
	    /// index.
	    /// </summary>
	    public bool CanLeft { get; private set; }
	    public bool CanRight { get; private set; }

	    private Vector3 _leftPos;
        private Vector3 _rightPos;

        private int _curentChild;

        private bool _moveLock;
        /// <summary>
        /// Set together with _moveLock on each move. The first _Move to finish clears it, so only
        /// the second one releases the lock.
        /// </summary>
        private bool _firstCoroutineLock;
        private Transform[] _childs;

        // Переменные используются при необходимости вызова события.
        private bool isTwoPlusChosen;
        // Переменные для вызова события при движении.
        private string rightTrigger;
        private string leftTrigger;

        /// <summary>
        /// Инициализация всех необходимых переменных.
        /// </summary>
        private void Awake()
        {
            // Проверяется это Quest в 2+ или нет.
            isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
            // Триггеры на движения.
            rightTrigger = "TwoPlusArrowController->MoveRight";
            // Event names passed to EventsManager1.TriggerEvent.
            leftTrigger = "TwoPlusArrowController->MoveLeft";
        }

        void Start ()
        {
            CanLeft = CanRight = true;

            _childs = new Transform[transform.childCount];

            for (int i = 0; i < transform.childCount; i++)
            {
                _childs[i] = transform.GetChild(i);
            }


            _leftPos = _childs[0].transform.localPosition;
            // Needs at least four children; the side slots copy the start positions of children 0
            // and 3.
            _rightPos = _childs[3].transform.localPosition;

            // The starting index is 2, so the first MoveLeft brings child 1 to the center.
            _curentChild = 2;
        }

        public void MoveLeft()
        {
            // Example: from index 2, child 2 slides to the right slot, the index becomes 1, child
            // 1 slides to zero, and CanRight turns true.
            if (_curentChild <= 0 || _moveLock) return;

            _firstCoroutineLock = _moveLock = true;
            
            StartCoroutine(_Move(_childs[_curentChild], _rightPos, true)); //So we are eliminating the time-consuming first movement
            _curentChild--;
            StartCoroutine(_Move(_childs[_curentChild], Vector3.zero, true));

            CanRight = true;
            if (_curentChild == 0) {
                CanLeft = false;
            }
        }

        public void MoveRight() 
        {
            if (_curentChild >= _childs.Length - 1 || _moveLock) return;

            _firstCoroutineLock = _moveLock = true;
            
            StartCoroutine(_Move(_childs[_curentChild], _leftPos, false)); //So we are eliminating the time-consuming first movement
            _curentChild++;
            StartCoroutine(_Move(_childs[_curentChild], Vector3.zero, false));

            CanLeft = true;
            if (_curentChild == _childs.Length - 1) {
                CanRight = false;
            }

           
        }

        private IEnumerator _Move(Transform objTransform, Vector3 position, bool isLeft)
        {
            // Eases by Speed × deltaTime of the remaining distance each frame and snaps once
            // within 0.1.
            while (Vector3.Distance(objTransform.localPosition, position) > 0.1f)
            {
                objTransform.localPosition = Vector3.Lerp(objTransform.localPosition, position, Speed*Time.deltaTime);
                yield return null;
            }

            objTransform.localPosition = position;

            
            if (_firstCoroutineLock)
                _firstCoroutineLock = false;
            else
            {
                _moveLock = false;
                // isLeft is true for MoveLeft, so a leftward move fires leftTrigger.
                if (isTwoPlusChosen && isLeft)
                {
                    // Вызов триггера
                    EventsOfMoveCalling(leftTrigger);
                }
                if (isTwoPlusChosen && !isLeft)
                {
                    // Вызов триггера
                    EventsOfMoveCalling(rightTrigger);
                }
            }
        }

        private void EventsOfMoveCalling(string trigger)
        {
            EventsManager1 eventsManager1 = EventsManager1.Instance;
            eventsManager1.TriggerEvent(trigger);
        }
    }
}

/*
 * Turns the bar's child sprites to CompliteSprite one at a time, in child order, with each
 * LevelComplite call.
 */
using UnityEngine;

namespace Assets._Scripts.Game.G1ChooseBag
{
    public class ProgressBar1 : MonoBehaviour {
        private GameObject[] _barElements;
        private int _levelComplite;
        public Sprite CompliteSprite;

        void Awake()
        {
            //Assign to array
            _barElements = new GameObject[transform.childCount];
            // Caches the children in hierarchy order; LevelComplite fills them from index 0.
            for (int i = 0; i < transform.childCount; i++) {
                _barElements[i] = transform.GetChild(i).gameObject;
            }
        }

        public  void LevelComplite() {
            _barElements[_levelComplite].GetComponent<SpriteRenderer>().sprite = CompliteSprite;
            _levelComplite++;
        }
    }
}

/*
 * Shows the current quest as a count label and a row of bag sprites, and fades itself in and out.
 * Init picks sprites from a table of five per color and hides renderers beyond the quest's Count.
 * Show and Hide each refuse to start while the other's fade runs, and Hide deactivates the object
 * when its fade ends.
 */
using System.Collections;
using Assets._Scripts.All;
using Assets._Scripts.Menu;
using UnityEngine;
using UnityEngine.UI;
using Button = Assets._Scripts.All.Button;

namespace Assets._Scripts.Game.G1ChooseBag
{
    public class QuestPanel1 : MonoBehaviour {
		
        public Sprite[] BagsSprites;
        public Button Button;
        public SpriteRenderer[] BagsRenderer;
        public Text Text;
       
        private bool _isHide;
        private bool _isShow;

        void Awake ()
        {
            // Replaces any inspector value with this object's own Button; the controller
            // subscribes to it in Start, which runs after Awake.
            Button = GetComponent<Button>();
        }

        public  void Init (Quest1 quest) {
            Text.text = "X" + quest.Count;
            //No scale bugs, by SpriteRenderer in Unity
            for (var i = 0; i < BagsRenderer.Length; i++) BagsRenderer[i].enabled = true;
            
            // Only Bags[0]'s color is read. Sprites come in groups of five per color, the first
            // group for color value 1. Example: color 2 with renderer 3 gives index (2 − 1) × 5 +
            // 3 = 8.
            if (quest.Bags[0].Color != Colors.None)
            {
                for (var i = 0; i < BagsRenderer.Length; i++)
                    BagsRenderer[i].sprite = BagsSprites[((int) quest.Bags[0].Color - 1) * 5 + i];
            }
            else
            {
                for (var i = 0; i < BagsRenderer.Length; i++)
                    try
                    {
                        // Index 6i takes the i-th sprite of group i. When that runs past the
                        // array, the exception is swallowed and the renderer keeps its previous
                        // sprite.
                        BagsRenderer[i].sprite = BagsSprites[i * 5 + i];
                    }
                    catch
                    {
                    }
            }
            
            // Example: a Count of 3 with five renderers hides renderers 3 and 4.
            for (var i = quest.Count; i < BagsRenderer.Length; i++) BagsRenderer[i].enabled = false;
        }

        public void Hide()
        {
            if(_isShow) return;

            _isHide = true;
            StartCoroutine(_Hide());
        }

        private IEnumerator _Hide()
        {
            var sr = GetComponent<SpriteRenderer>();
            var targetColor = new Color(1, 1, 1, 0);

            // The label jumps straight to the target color instead of fading.
            Text.color = targetColor;
            
            // Each step moves 3 × deltaTime of the way toward transparent. The loop reads sr.color
            // back, so it ends only if RecursiveColorSet reaches this SpriteRenderer.
            while (sr.color.a > 0.05f)
            {
                MenuController1.RecursiveColorSet(transform, Color.Lerp(sr.color, targetColor, 3 * Time.deltaTime));
               
                yield return null;
            }
            
            sr.color = targetColor;
            _isHide = false;
            gameObject.SetActive(false);
        }



        public void Show()
        {
            if (_isHide) return;

            _isShow = true;
            gameObject.SetActive(true);
            StartCoroutine(_Show());
        }

        private IEnumerator _Show()
        {
            var sr = GetComponent<SpriteRenderer>();
            var targetColor = new Color(1, 1, 1, 1);
    
            Text.color = targetColor;
            
            while (sr.color.a < 0.95f)
            {
                MenuController1.RecursiveColorSet(transform, Color.Lerp(sr.color, targetColor, 3 * Time.deltaTime));
                
                yield return null;
            }
            
            sr.color = targetColor;
            
            _isShow = false;
        }
    }
}

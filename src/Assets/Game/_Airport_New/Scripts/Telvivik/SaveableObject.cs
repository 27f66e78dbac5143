/*
 * Registers the object in Main.Instance.Saver.MiniGames when its ObjName is game, and removes it
 * again when the object is destroyed. GetMiniGame turns the object's MiniGamesCrossOptions into a
 * miniGame XML element, or returns null when that component is absent.
 */
using UnityEngine;
using System.Xml.Linq;

namespace Assets.Game._Airport_New.Scripts.Telvivik
{
    class SaveableObject : MonoBehaviour
    {
        
        public string ObjName;

        public void AddObject()
        {
            // Only the exact, case-sensitive name game is registered, and AddObject must be called
            // explicitly.
            if (ObjName == "game")
            {
                Main.Instance.Saver.MiniGames.Add(this);
            }
        }

        void OnDestroy()
        {
            if (ObjName == "game")
            {
                Main.Instance.Saver.MiniGames.Remove(this);
            }
        }

        public XElement GetMiniGame()
        {
            if (GetComponent<MiniGamesCrossOptions>()==null)
            {
                return null;
            }

            var scenes = new XAttribute("scenes", this.GetComponent<MiniGamesCrossOptions>().CompleteToOpen);
            var isActive = new XAttribute("isActive", this.GetComponent<MiniGamesCrossOptions>().IsActive);

            // The object's name becomes the element's text, with scenes and isActive added as
            // attributes.
            var miniGame = new XElement("miniGame", this.name, scenes, isActive);
            return miniGame;
        }
    }
}

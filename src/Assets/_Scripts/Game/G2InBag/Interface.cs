/*
 * Holds inspector references that GameController uses: the chooser, conveyor, three buttons and
 * porter.
 */
using Assets._Scripts.All;
using UnityEngine;

namespace Assets._Scripts.Game.G2InBag
{
    class Interface : MonoBehaviour
    {
        public Choser1 Choser;
        public Convayor Convayor;
        public Button ButtonLeft;
        public Button ButtonRight;
        public Button ButtonMenu;
        public Porter1 Porter;
    }
}

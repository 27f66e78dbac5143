/*
 * Hides the assigned bottle object when TakeBottle is called; the empty Awake does nothing.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace XRay
{
    public class PeppaTakeBottleEvents : MonoBehaviour
    {
        [Header("[Make bottle invisible]")] [SerializeField] private GameObject bottle;

        #region Constructor methods
        private void Awake() { }

        #endregion

        public void TakeBottle()
        {
            this.bottle.gameObject.SetActive(false);
        }
    }
}

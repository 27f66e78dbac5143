/*
 * Component that only holds one public GameObject reference for other code.
 */
using UnityEngine;

namespace XRay
{
    public class BagInsideXRayScreenContainer : MonoBehaviour
    {
        public GameObject BagInsideXRayScreen;
    }
}

/*
 * A MonoBehaviour that declares no members, so it adds no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
namespace Assets._Scripts.All
{
    internal class MiniGame : MonoBehaviour
    {
  
    }
}

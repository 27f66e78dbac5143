/*
 * MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class NewBehaviourScript3 : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

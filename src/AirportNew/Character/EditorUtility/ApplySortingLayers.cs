/*
 * Holds an inspector-set sorting layer name and a list of sprite renderers; the class has no code
 * that uses them.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using UnityEngine;

namespace AirportNew.Character.EditorUtility
{
    public class ApplySortingLayers : MonoBehaviour
    {
        [SerializeField]
        private string _sortingLayer;
        [SerializeField]
        private List<SpriteRenderer> _spriteRendererContainer;
    }
}

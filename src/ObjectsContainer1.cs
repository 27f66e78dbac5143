/*
 * Holds the world map's scene references: start point, destinations, airplane and the parent for
 * route lines.
 */
using System.Collections.Generic;
using UnityEngine;

internal class ObjectsContainer1 : MonoBehaviour
{
    public Transform From;
    public List<Transform> ToList;
    public Transform AirPlane;
    public Transform Lines;
}

/*
 * Answers an aircraft's request for a path to its landing point. The maps hold no grid or
 * obstacles to search, so the way is the straight line from the aircraft to the point: the path
 * is that one end waypoint, and the request always succeeds.
 */
using System;
using UnityEngine;

namespace FlightControl
{
    public static class PathRequestManager
    {
        public static void RequestPath(Vector3 pathStart, Vector3 pathEnd, Action<Vector3[], bool> callback)
        {
            callback(new Vector3[] { pathEnd }, true);
        }
    }
}

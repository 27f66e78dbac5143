/*
 * Holds the passengers seated in one chair row and the positions the camera and stewardess use
 * when serving it. The row is refilled by clearing and then adding passengers, and
 * GetNextPassenger hands them out until each reports complete.
 */
using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChairsRow : MonoBehaviour
{
    public ChairRow type;
    public List<MyPassangerBase> rawPassengers = new List<MyPassangerBase>();
    [SerializeField]
    private Transform forCameraPosition;
    [SerializeField]
    private Transform forStewardessPosition;

    public void ClearPassengersList()
    {
        // Assigns a new list instead of clearing, so a list obtained earlier from GetPassengers
        // keeps its old contents.
        rawPassengers = new List<MyPassangerBase>();
    }

    public void AddPassenger(MyPassangerBase passenger) => rawPassengers.Add(passenger);

    public Vector3 GetCameraPosition()
    {
        // Keeps the camera's current depth so only x and y come from the marker.
        return new Vector3(forCameraPosition.transform.position.x,
            forCameraPosition.transform.position.y,
            Camera.main.transform.position.z);
    }

    public Vector3 GetStewardessPosition()
    {
        return forStewardessPosition.transform.position;
    }

    public MyPassangerFeed GetNextPassenger()
    {
        // Returns the first passenger not yet complete, cast to MyPassangerFeed; the cast yields
        // null for a passenger of another type, as does a row where all are complete.
        return rawPassengers.Where(p => !p.IsComplete()).Count() > 0 ? rawPassengers.Where(p => !p.IsComplete()).First() as MyPassangerFeed : null;
    }

    public List<MyPassangerBase> GetPassengers()
    {
        return rawPassengers;
    }

    public bool IsLastRow()
    {
        return type == ChairRow.A || type == ChairRow.D;
    }
}

/*
 * Inspector-filled lookup from a position and a row to a jump-off point, searched linearly in
 * place of a dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using AirportNew.AirportEnums;
using PassengerSeatingMiniGameEnum = AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    [System.Serializable]
    public class VeckorKeyValuePairHolder
    {
        public Vector2 position;
        public DataContainer[] _data;
    }
}

public class FakeDictionary : MonoBehaviour
{
    [SerializeField]
    List<VeckorKeyValuePairHolder> _some;

    public Vector2 this
        [Vector2 positition, PassengerSeatingMiniGameEnum.RowsEnum row]
    {
        get
        {
            for (int i = 0; i < _some.Count; i++)
            {
                // Unity's Vector2 == tolerates tiny differences. If an entry's position matches
                // but it lacks the row, the search goes on to later entries with the same
                // position.
                if (_some[i].position == positition)
                {
                    for (int j = 0; j < _some[i]._data.Length; j++)
                    {
                        if (_some[i]._data[j]._row == row)
                        {
                            // The stored Vector3 converts implicitly to Vector2, which drops z.
                            return _some[i]._data[j]._placeFromWillJump;
                        }
                    }
                }
            }

            // Returned when no entry matches both keys, so callers must compare against it.
            return new Vector2(-101, -101);
        }
    }
}

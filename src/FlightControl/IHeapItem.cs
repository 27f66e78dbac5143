/*
 * Items that compare against T and carry a settable integer HeapIndex that their container keeps
 * current.
 */
using System;
using UnityEngine;

namespace FlightControl
{
    public interface IHeapItem<T> : IComparable<T>
    {
        int HeapIndex
        {
            get;

            set;
        }
    }
}

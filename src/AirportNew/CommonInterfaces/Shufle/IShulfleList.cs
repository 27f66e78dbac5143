/*
 * Shuffles a List<T> in place, either the whole list, up to lastIndex, or between startPos and
 * lastIndex.
 */
using System.Collections.Generic;

namespace AirportNew.CommonInterfaces.Shufle
{
    public interface IShulfleList<T>
    {
        void ShufleList(List<T> list);
        void ShufleList(List<T> list, int lastIndex);
        void ShufleList(List<T> list, int startPos, int lastIndex);
    }
}

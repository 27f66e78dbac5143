/*
 * Generic contract that reorders a T array in place, since nothing is returned.
 */
namespace AirportNew.CommonInterfaces.Shufle
{
    public interface IShulfleArray<T>
    {
        void ShufleArray(T[] arr);
    }
}

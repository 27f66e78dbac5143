/*
 * Zenject calls Validate during validation runs rather than during normal play.
 */
namespace Zenject
{
    public interface IValidatable
    {
        void Validate();
    }
}

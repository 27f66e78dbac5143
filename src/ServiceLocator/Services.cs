/*
 * The name under which the X-ray scene's older scripts reach the service registry: the one
 * Services1 registry, so a service added under either name is found under the other.
 */
namespace ServiceLocator
{
    public static class Services
    {
        public static Services1 Instanсe
        {
            get { return Services1.Instanсe; }
        }
    }
}

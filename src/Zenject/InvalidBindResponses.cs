/*
 * Either assert on an invalid binding or skip it; Assert is 0 and so the default.
 */
namespace Zenject
{
    public enum InvalidBindResponses
    {
        Assert,
        Skip,
    }
}

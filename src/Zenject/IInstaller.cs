/*
 * InstallBindings registers the bindings, and IsEnabled reports whether the installer should run.
 */
namespace Zenject
{
    public interface IInstaller
    {
        void InstallBindings();

        bool IsEnabled { get; }
    }
}

// Stand-in for Prism (Prism.Ioc), which is not available here: the program only passes it on.
namespace Prism.Ioc
{
    /// <summary>
    /// The registry handed to a bootstrapper's RegisterTypes (PrismServiceManager); the program registers
    /// its services with PrismServiceManager directly, so nothing is called on it.
    /// </summary>
    public interface IContainerRegistry
    {
    }
}

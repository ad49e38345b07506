using System.Net;

namespace Telvibex.Common.App.Interfaces
{
    /// <summary>
    /// The main window as the interactor's results reach it.
    /// </summary>
    public interface IInteractorUi
    {
        void UpdateServiceConnection(bool connected);

        void ShowConnectionWindow(IWebProxy proxySettings);
    }
}

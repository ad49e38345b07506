using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Telvibex.LoggingService;
using Telvibex.PrismServices;

namespace Telvibex.Common.Wpf.Applications
{
    /// <summary>
    /// Fills the service registry before anything is resolved: the logging service, the event
    /// aggregator and what the application adds in RegisterTypes; then makes the shell.
    /// </summary>
    public abstract class BaseBootstrapper
    {
        public void Run()
        {
            RegisterTypes(PrismServiceManager.Instance);
            if (CreateShell() is Window shell)
            {
                shell.Show();
            }
        }

        protected abstract DependencyObject CreateShell();

        /// <summary>
        /// The log file lies in the program's data folder,
        /// %ProgramData%\Telvibex\&lt;name of the program&gt;\Logs.
        /// </summary>
        protected virtual void RegisterTypes(IContainerRegistry containerRegistry)
        {
            var softwareName = Assembly.GetEntryAssembly()?.GetName().Name;
            var logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Telvibex", softwareName, "Logs", softwareName + ".log");
            PrismServiceManager.Instance.RegisterInstance<ILoggingService>(new FileLoggingService(logFilePath));
            PrismServiceManager.Instance.RegisterInstance<IEventAggregator>(new EventAggregator());
        }
    }
}

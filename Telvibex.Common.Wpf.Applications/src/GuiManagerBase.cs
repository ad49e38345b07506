using Prism.Events;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;

namespace Telvibex.Common.Wpf.Applications
{
    /// <summary>
    /// Base of an application's GUI manager: the services it works with, the current language and
    /// the result of the licence check. The services are resolved when the manager is built, so
    /// they must be registered before.
    /// </summary>
    public class GuiManagerBase : BaseViewmodel
    {
        protected ILoggingService _loggingService;

        /// <summary>
        /// Set by the derived manager when the licence check is published; DemoVersion follows it.
        /// </summary>
        protected LicenseCheckedPayload _payloadLicenseChecked;

        protected GuiManagerBase()
        {
            EventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            EventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(language => CurrentLanguage = language.Substring(0, 2).ToLower());
        }

        public IEventAggregator EventAggregator { get; }

        /// <summary>
        /// Two-letter code of the language, e.g. "de"; follows LanguageChangedEvent.
        /// </summary>
        public string CurrentLanguage { get; set; }

        /// <summary>
        /// Null until the licence has been checked, then true unless it is a full version.
        /// </summary>
        public bool? DemoVersion => _payloadLicenseChecked == null ? null : !_payloadLicenseChecked.FullVersion.GetValueOrDefault();
    }
}

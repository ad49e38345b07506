using System;
using Telvibex.LoggingService;
using Telvibex.PrismServices;

namespace Telvibex.Common
{
    /// <summary>
    /// Base class for data services
    /// </summary>
    public abstract class DataServiceBase
    {
        protected ILoggingService _loggingService;
        protected string _drowssap;

        /// <summary>
        /// Like QueryBase: if the logging service cannot be resolved, _loggingService stays null.
        /// </summary>
        protected DataServiceBase()
        {
            try
            {
                _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            }
            catch (Exception)
            {
                // ignore
            }
        }

        public virtual void Init(string drowssap)
        {
            _drowssap = drowssap;
        }
    }
}

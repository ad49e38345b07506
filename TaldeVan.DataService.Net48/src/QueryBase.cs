/*
 * Gives query classes a logging service, resolved through PrismServiceManager when they are
 * constructed. It also provides a helper that copies a change tracker's entries into a list and
 * swallows any exception this raises.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Telvibex.LoggingService;
using Telvibex.PrismServices;

namespace TaldeVan.DataService.Net48
{
    /// <summary>
    /// Base class for query
    /// </summary>
    public abstract class QueryBase
    {
        protected ILoggingService _loggingService;

        public QueryBase()
        {
            try
            {
                // If resolution throws, _loggingService stays null, and derived classes that log
                // through it must allow for that.
                _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            }
            catch (Exception)
            {
                // ignore
            }
        }

        public static void EnumerateTrackedEntities(DbChangeTracker changeTracker)
        {
            try
            {
                foreach (var entry in changeTracker.Entries().ToList())
                {
                }
            }
            catch (Exception)
            {
                // keine Fehlermeldung, da sonst beim Laden zufällige Fehlermeldungen auftreten ... 
            }
        }
    }
}

/*
 * A lazily created singleton that reads tolerance and material data. Each call opens its own
 * Net48DbContextPt and returns lists that are fully loaded before the context is disposed. The
 * context takes its connection settings from static properties, so these must be set first, as the
 * Net48DataServiceBaseDataPt constructor does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TaldeVan.DataModel.Core;
using System.Data.Entity;

namespace TaldeVan.DataService.Net48
{
    public class TaldeVanQuery : QueryBase
    {
        private static TaldeVanQuery _instance;
        private string _password;

        private TaldeVanQuery()
        { 
        }

        public static TaldeVanQuery Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards. Because the
                // constructor is private, this getter is the only way to obtain one.
                if (_instance == null)
                {
                    _instance = new TaldeVanQuery();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Reads the Toleranzwerte
        /// </summary>
        /// <param name="serverDatabase"></param>
        /// <returns></returns>
        public List<Toleranzen> ReadToleranzwerte(bool serverDatabase)
        {
            using (var db = new Net48DbContextPt())
            {
                // Loads every tolerance, unfiltered, with its ToleranzGruppen and Maszbereiche;
                // errors are not caught here.
                var query =
                    from tw in db.Toleranzen
                        .Include(m => m.ToleranzGruppen)
                        .Include(m => m.Maszbereiche)
                    select tw;
                return query.ToList();
            }
        }
       
        /// <summary>
        /// Reads the Formstoffe with Schwindungswerten
        /// </summary>
        /// <param name="serverDatabase"></param>
        /// <returns></returns>
        public List<FormStoffe> ReadFormstoffeMitVerarbeitungsSchwindungsWerten(bool serverDatabase)
        {
            try
            {
                using (var db = new Net48DbContextPt())
                {
                    // Each Select path loads a collection's elements along with a navigation on
                    // each of them. The last path goes two steps, from the processing property
                    // values through their properties to Fertigungsverfahren.
                    var query =
                        from fs in db.FormStoffe
                            .Include(m => m.ZusatzStoffAnteile)
                            .Include(m => m.ZusatzStoffAnteile.Select(x => x.ZusatzStoffe))
                            .Include(m => m.StoffEigenschaftswerte)
                            .Include(m => m.StoffEigenschaftswerte.Select(x => x.Stoffeigenschaften))
                            .Include(m => m.VerarbeitungsEigenschaftsWerte)
                            .Include(m => m.VerarbeitungsEigenschaftsWerte.Select(x => x.VerarbeitungsEigenschaften))
                            .Include(m => m.VerarbeitungsEigenschaftsWerte.Select(x => x.VerarbeitungsEigenschaften.Fertigungsverfahren))
                            .Include(m => m.Polymere)
                        select fs;
                    return query.ToList();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name and message, and null is returned, so
                // callers must check for null.
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
                return null;
            }
        }
    }
}

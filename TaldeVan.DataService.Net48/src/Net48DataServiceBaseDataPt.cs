/*
 * Writes and reads material, climate and tolerance master data through short-lived
 * Net48DbContextPt instances, one per call, each disposed before the method returns. The
 * constructor copies two strings from FnWrapper and the logging service into the context's static
 * properties. Every later context uses those properties to build its connection, so an instance of
 * this class must exist before any context is opened, including those opened by TaldeVanQuery.
 * Each new instance overwrites the values for all contexts. Insert methods log and rethrow, and
 * read methods return lists that are fully loaded before the context closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Telvibex.Common;
using TaldeVan.DataModel.Core;
using System.Data.Entity;

namespace TaldeVan.DataService.Net48
{
    public class Net48DataServiceBaseDataPt : DataServiceBase
    {
        public Net48DataServiceBaseDataPt()
        {
            // The two values become the CipherPassword and CipherLicenceKey that BuildConnection
            // appends to the connection string.
            string cipherPassword = FnWrapper.GetT56ffgHm();
            string cipherLicenceKey =FnWrapper.GetAXsdfrTTz7();

            Net48DbContextPt.LoggingService = _loggingService;
            Net48DbContextPt.CipherPassword = cipherPassword;
            Net48DbContextPt.CipherLicenceKey = cipherLicenceKey;
        }

        public override void Init(string drowssap)
        {
            _drowssap = drowssap;
        }

        /// <summary>
        /// Speichert die Formstoffe in die Datenbank
        /// </summary>
        /// <param name="formstoffe"></param>
        public void InsertFormstoffe(List<FormStoffe> formstoffe)
        {
            try
            {
                // SaveChanges runs once per material, so a failure part way leaves the earlier
                // rows stored and the rest not added; the error is logged and reaches the caller.
                using (var db = new Net48DbContextPt())
                {
                    foreach (var fs in formstoffe)
                    {
                        db.FormStoffe.Add(fs);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // log error
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
                // throw; rethrows the original exception with its stack trace after only the
                // message has been logged.
                throw;
            }
        }

        /// <summary>
        /// Speichert die Klimadaten in die Datenbank
        /// </summary>
        /// <param name="allKlimaDaten"></param>
        public void InsertKlimaDaten(List<Klimadaten> allKlimaDaten)
        {
            try
            {
                using (var db = new Net48DbContextPt())
                {
                    foreach (var kd in allKlimaDaten)
                    {
                        db.KlimaDaten.Add(kd);
                    }

                    // Unlike the other inserts, all rows are added first and written in one
                    // SaveChanges, which Entity Framework runs in a single transaction. A failure,
                    // such as a null Bezeichnung rejected by the rules set in Net48DbContextPt,
                    // therefore stores none of them, and an empty list saves nothing.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // log error
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Speichert die Massbereiche in die Datenbank
        /// </summary>
        /// <param name="groupBy"></param>
        public void InsertMaszBereiche(IEnumerable<IGrouping<long, Maszbereiche>> groupBy)
        {
            try
            {
                using (var db = new Net48DbContextPt())
                {
                    foreach (var g in groupBy)
                    {
                        // Only the first element of each group is stored and the rest are dropped.
                        // Groups keyed 1 with [a, b] and 2 with [c] add and save a, then add and
                        // save c: two rows from two SaveChanges calls. An empty group makes First
                        // throw, which is logged and rethrown, and any earlier groups stay saved.
                        var mb = g.First();

                        db.MaszBereiche.Add(mb);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // log error
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Speichert die Gruppen in die Datenbank
        /// </summary>
        /// <param name="groupBy"></param>
        public void InsertToleranzGruppen(IEnumerable<IGrouping<long, ToleranzGruppen>> groupBy)
        {
            try
            {
                using (var db = new Net48DbContextPt())
                {
                    foreach (var g in groupBy)
                    {
                        // This uses the same pattern as InsertMaszBereiche: the first element of
                        // each group is added and saved on its own, so a failure leaves the
                        // earlier groups stored.
                        var tg = g.First();

                        db.ToleranzGruppen.Add(tg);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // log error
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Speichert die Toleranzen in die Datenbank
        /// </summary>
        /// <param name="tolWerte"></param>
        public void InsertToleranzWerte(List<Toleranzen> tolWerte)
        {
            try
            {
                using (var db = new Net48DbContextPt())
                {
                    foreach (var tw in tolWerte)
                    {
                        db.Toleranzen.Add(tw);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // log error
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// No try/catch here, so database errors reach the caller without a log entry, unlike the
        /// insert methods.
        /// </summary>
        public List<Klimadaten> ReadAlleKlimaDaten()
        {
            using (var db = new Net48DbContextPt())
            {
                var query =
                    from klimaDaten in db.KlimaDaten
                    select klimaDaten;
                // ToList runs the query while the context is still open, because the using block
                // disposes the context as soon as the method returns.
                return query.ToList();
            }
        }

        public List<Toleranzen> ReadTolerancesDin16742()
        {
            using (var db = new Net48DbContextPt())
            {
                // Loads each tolerance whose Norm is 0, together with its Maszbereiche and
                // ToleranzGruppen. There is no try/catch, so errors reach the caller without a log
                // entry.
                var query =
                    from toleranzenQuery in db.Toleranzen
                        .Include(m => m.Maszbereiche)
                        .Include(m => m.ToleranzGruppen)
                    where toleranzenQuery.Norm == 0
                    select toleranzenQuery;
                return query.ToList();
            }
        }
        
        public List<Toleranzen> ReadTolerancesIso20457()
        {
            try
            {
                using (var db = new Net48DbContextPt())
                {
                    var query =
                        from toleranzenQuery in db.Toleranzen
                            .Include(m => m.Maszbereiche)
                            .Include(m => m.ToleranzGruppen)
                        select toleranzenQuery;
                    var toleranzen = query.ToList();
                    // All tolerances are loaded first and then filtered in memory. A row is
                    // dropped only when its Norm is 0 and its ToleranceContext is 1 or 2, so (Norm
                    // 0, context 3) and (Norm 1, context 2) both remain. Except removes the
                    // objects taken from this same list.
                    var tolerances16742 = toleranzen.Where(
                        m =>
                        (m.ToleranceContext == 2 || m.ToleranceContext == 1)
                        && (m.Norm == 0)
                    ).ToList();
                    return toleranzen.Except(tolerances16742).ToList();
                }
            }
            catch (Exception ex)
            {
                // On any failure, the message and the stack trace are logged as two entries and
                // null is returned instead of an exception, so callers must check for null.
                _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
                _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.StackTrace);
                return null;
            }
        }
        
        public List<FormStoffe> ReadDuroplastFormstoffe()
        {
            using (var db = new Net48DbContextPt())
            {
                // Keeps the materials whose polymer has PolymerStruktur 60. It loads their
                // additive shares with each additive, their property values with each property
                // definition, and the polymer itself.
                var query =
                    from formStoffeQuery in db.FormStoffe
                        .Include(m => m.ZusatzStoffAnteile)
                        .Include(m => m.ZusatzStoffAnteile.Select(x => x.ZusatzStoffe))
                        .Include(m => m.StoffEigenschaftswerte)
                        .Include(m => m.StoffEigenschaftswerte.Select(x => x.Stoffeigenschaften))
                        .Include(m => m.Polymere)
                    where formStoffeQuery.Polymere.PolymerStruktur == 60
                    select formStoffeQuery;
                return query.ToList();
            }
        }
        
        public SystemConfigurations ReadSystemConfiguration(string section, string key)
        {
            using (var db = new Net48DbContextPt())
            {
                // SingleOrDefault returns null when no row matches both section and key, and it
                // throws when more than one does; that exception is not caught here.
                return db.SystemConfigurations.SingleOrDefault(m => m.Section == section && m.Key == key);
                    
            }
        }

    }
}

/*
 * Tests the data service and the shared query object against a real SQLite file. Each test sets
 * DataDirectory to its own new folder, builds the database there from the shipped script through
 * the configured connection string, and logs to a file in the same folder, which Log reads back.
 * Read tests check row counts, norm and context filters of the tolerance table, materials with
 * their additives, shrinkage values, climate rows and system settings. Write tests check that
 * inserted rows come back, that a failing batch keeps none of its rows, and that failures are
 * logged and still reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TaldeVan.DataModel.Core;
using TaldeVan.DataService.Net48;
using TaldeVan.Shared.Domain;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Xunit;

namespace TaldeVan.Tests.Data
{
    /// <summary>
    /// Each test gets a database made from the shipped script in a new folder set as DataDirectory,
    /// as the program sets its data folder.
    /// </summary>
    public class DataServiceTests : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string _logFile;
        readonly Net48DataServiceBaseDataPt _service;

        public DataServiceTests()
        {
            // DataDirectory is set before Execute runs the script, so the database is built in
            // this test's folder and not a shared one.
            Directory.CreateDirectory(_folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
            _logFile = Path.Combine(_folder, "test.log");
            // The logger writes into the test folder, where Log reads it and Dispose deletes it.
            PrismServiceManager.Instance.RegisterInstance<ILoggingService>(new FileLoggingService(_logFile));
            // The script is expected next to the test assembly, in a Database subfolder.
            var script = Path.Combine(Path.GetDirectoryName(typeof(DataServiceTests).Assembly.Location), "Database", "TaldeVanStammdaten.sql");
            Execute(File.ReadAllText(script));
            _service = new Net48DataServiceBaseDataPt();
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Runs the whole text as one command, several statements included, on a connection that is
        /// disposed afterwards; tests use it both to build and to break the database.
        /// </summary>
        static void Execute(string sql)
        {
            using (var connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["TaldeVanStammdaten"].ConnectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Empty while no log file exists, so an equality check against an empty string shows that
        /// nothing was logged.
        /// </summary>
        string Log => File.Exists(_logFile) ? File.ReadAllText(_logFile) : string.Empty;

        [Fact]
        public void ReadToleranzwerte_ReadsEveryRowWithSizeRangeAndGroup()
        {
            var all = TaldeVanQuery.Instance.ReadToleranzwerte(false);

            // 9 tolerance groups times 21 size ranges times 9 rows per pair gives 1701 rows.
            Assert.Equal(9 * 21 * 9, all.Count);
            Assert.All(all, m => Assert.NotNull(m.Maszbereiche?.Designation));
            // The stored smallest range is written "<=1"; the first row has the smallest range and
            // the last row the largest.
            Assert.Equal(new[] { "<=1", ">800...1000" }, new[] { all.First().Maszbereiche.Designation, all.Last().Maszbereiche.Designation });
            // Distinct keeps first occurrences, so the groups must appear in the order TG1 to TG9.
            Assert.Equal(Enumerable.Range(1, 9).Select(i => "TG" + i), all.Select(m => m.ToleranzGruppen.Designation).Distinct());
        }

        [Fact]
        public void ReadTolerancesDin16742_ReturnsOnlyNorm0Rows_OfAllThreeContexts()
        {
            var din = _service.ReadTolerancesDin16742();

            // 945 rows: five norm-0 rows for each of the 9 × 21 group and size-range pairs.
            Assert.Equal(9 * 21 * 5, din.Count);
            Assert.All(din, m => Assert.Equal(0, m.Norm));
            // Norm-0 rows exist in tolerance contexts 1, 2 and 3, and the DIN read keeps all
            // three.
            Assert.Equal(new[] { 1, 2, 3 }, din.Select(m => m.ToleranceContext).Distinct().OrderBy(m => m));
            Assert.All(din, m => Assert.NotNull(m.Maszbereiche));
            Assert.All(din, m => Assert.NotNull(m.ToleranzGruppen));
        }

        [Fact]
        public void ReadTolerancesIso20457_LeavesOutExactlyTheNorm0RowsOfContext1And2()
        {
            var all = TaldeVanQuery.Instance.ReadToleranzwerte(false);

            var iso = _service.ReadTolerancesIso20457();

            // The ISO read keeps every row except norm 0 in contexts 1 and 2, in the query's
            // order; norm-0 rows of context 3 stay, as the next assertion pins down.
            var expected = all.Where(m => !(m.Norm == 0 && (m.ToleranceContext == 1 || m.ToleranceContext == 2))).Select(m => m.Id);
            Assert.Equal(expected, iso.Select(m => m.Id));
            Assert.Contains(iso, m => m.Norm == 0 && m.ToleranceContext == 3);
            Assert.All(iso, m => Assert.NotNull(m.Maszbereiche));
        }

        [Fact]
        public void ReadTolerancesIso20457_ReturnsNullAndLogs_WhenTheTableIsMissing()
        {
            // Dropping the table makes the read fail inside the service.
            Execute("DROP TABLE Toleranzen");

            Assert.Null(_service.ReadTolerancesIso20457());
            // The failure is logged under the method's name, and the read returns null instead of
            // throwing.
            Assert.Contains("ReadTolerancesIso20457", Log);
        }

        [Fact]
        public void ReadDuroplastFormstoffe_ReturnsTheStructure60MaterialWithItsAdditives()
        {
            // Exactly one material comes back as a thermoset, and Single fails on none or several.
            var duroplast = Assert.Single(_service.ReadDuroplastFormstoffe());

            Assert.Equal("PF", duroplast.Polymere.Kuerzel);
            // The full short code joins the polymer with its additive shares, PF and MD40/50.
            Assert.Equal("PF-MD40/50", DmFormstoff.GetKurzzeichenKomplett(duroplast, "de"));
        }

        [Fact]
        public void ReadFormstoffeMitVerarbeitungsSchwindungsWerten_BringsPolymersAdditivesPropertiesAndProcesses()
        {
            var formstoffe = TaldeVanQuery.Instance.ReadFormstoffeMitVerarbeitungsSchwindungsWerten(false);

            // Five materials in stored order; their codes show single, combined and parenthesised
            // additives.
            Assert.Equal(new[] { "PA66", "PA66-GF30", "PP-(GF10+MD20)", "TPU", "PF-MD40/50" }, formstoffe.Select(m => DmFormstoff.GetKurzzeichenKomplett(m, "de")));
            var shrinkage = DmVerarbeitungsSchwindungsWert.GetVerarbeitungsSchwindungsWerte(formstoffe, false);
            // Seven shrinkage values across the five materials, which the next steps reduce to
            // three processes.
            Assert.Equal(7, shrinkage.Count);
            var values = shrinkage.Select(m => m.VerarbeitungsEigenschaftsWert).ToList();
            // Each process is listed once and named in the language passed, German or English.
            Assert.Equal(new[] { "Spritzgießen", "Formpressen", "Spritzpressen" }, DmVerarbeitungsSchwindungsWert.CreateListOfPossibleFertigungsverfahren("de", values));
            Assert.Equal(new[] { "Injection moulding", "Compression moulding", "Transfer moulding" }, DmVerarbeitungsSchwindungsWert.CreateListOfPossibleFertigungsverfahren("en", values));
            // Only one property value is stored over all five materials: a Shore hardness from 85
            // to 95.
            var shore = Assert.Single(formstoffe.SelectMany(m => m.StoffEigenschaftswerte));
            Assert.Equal(new[] { "ShoreHaerte", "85", "95" }, new[] { shore.Stoffeigenschaften.Key, shore.WertVon, shore.WertBis });
        }

        [Fact]
        public void ReadAlleKlimaDaten_And_ReadSystemConfiguration_ReadTheStoredRows()
        {
            Assert.Equal(new[] { "Normalklima 23/50", "Feuchtwarm", "Trocken" }, _service.ReadAlleKlimaDaten().Select(m => m.Bezeichnung));
            // Values are looked up by section and key, and an unknown key gives null rather than
            // throwing.
            Assert.Equal("1", _service.ReadSystemConfiguration("Stammdaten", "Version").Value);
            Assert.Null(_service.ReadSystemConfiguration("Stammdaten", "Unbekannt"));
        }

        [Fact]
        public void InsertFormstoffe_And_InsertKlimaDaten_AreReadBack()
        {
            // Polymer 2 with 40 % of additive 1 gives the code PP-GF40 checked below, so the
            // additive share is saved with its material.
            var formstoff = new FormStoffe { PolymereId = 2 };
            formstoff.ZusatzStoffAnteile.Add(new ZusatzStoffAnteile { ZusatzStoffeId = 1, ProzentVon = 40 });

            _service.InsertFormstoffe(new List<FormStoffe> { formstoff });
            _service.InsertKlimaDaten(new List<Klimadaten> { new Klimadaten { TypeOfKlima = 4, Bezeichnung = "Kalt", BezeichnungEn = "Cold" } });

            var formstoffe = TaldeVanQuery.Instance.ReadFormstoffeMitVerarbeitungsSchwindungsWerten(false);
            Assert.Equal("PP-GF40", DmFormstoff.GetKurzzeichenKomplett(formstoffe.Last(), "de"));
            Assert.Equal("Cold", _service.ReadAlleKlimaDaten().Last().BezeichnungEn);
            // An empty log shows both inserts ran without a logged error.
            Assert.Equal(string.Empty, Log);
        }

        [Fact]
        public void InsertMaszBereiche_Gruppen_And_Werte_AreReadBack_OneSizeRangePerKey()
        {
            var bereiche = new[] { new Maszbereiche { Designation = ">1000...1250" }, new Maszbereiche { Designation = ">1250...1600" } };
            var gruppe = new ToleranzGruppen { Designation = "TG10" };

            // A constant key makes one group of both ranges; the count of 22 afterwards (21 from
            // the script plus 1) shows only one range is stored per key.
            _service.InsertMaszBereiche(bereiche.GroupBy(m => 1L));
            _service.InsertToleranzGruppen(new[] { gruppe }.GroupBy(m => 1L));
            // The ids that the inserts set on the first range and on the group link the new
            // tolerance value to them.
            _service.InsertToleranzWerte(new List<Toleranzen> { new Toleranzen { Norm = 0, ToleranceContext = 1, MaszKontext = 1, Wert = 9.5, MaszBereicheId = bereiche[0].Id, ToleranzGruppenId = gruppe.Id } });

            // Norm 0 and context 1 put the new row into the DIN read, where it is expected last.
            var neu = _service.ReadTolerancesDin16742().Last();
            Assert.Equal(new[] { ">1000...1250", "TG10" }, new[] { neu.Maszbereiche.Designation, neu.ToleranzGruppen.Designation });
            Assert.Equal(9.5, neu.Wert);
            // Counted on the context directly, because the read shows only ranges that have
            // tolerance values and could not show that the second range was not stored.
            using (var db = new Net48DbContextPt())
            {
                Assert.Equal(22, db.MaszBereiche.Count());
            }
        }

        [Fact]
        public void Inserts_ThatFail_AreLogged_AndReachTheCaller()
        {
            // The second row lacks the German designation, which the insert is expected to refuse.
            var klimaDaten = new List<Klimadaten>
            {
                new Klimadaten { TypeOfKlima = 4, Bezeichnung = "Kalt", BezeichnungEn = "Cold" },
                new Klimadaten { TypeOfKlima = 5, BezeichnungEn = "No German designation" }
            };

            Assert.ThrowsAny<Exception>(() => _service.InsertKlimaDaten(klimaDaten));
            // Still the script's three rows: the valid first row is not kept either, so the batch
            // goes in whole or not at all.
            Assert.Equal(3, _service.ReadAlleKlimaDaten().Count);

            // With these tables gone every further insert must fail.
            Execute("DROP TABLE Toleranzen; DROP TABLE MaszBereiche; DROP TABLE ToleranzGruppen; DROP TABLE FormStoffe");
            Assert.ThrowsAny<Exception>(() => _service.InsertMaszBereiche(new[] { new Maszbereiche { Designation = ">1000...1250" } }.GroupBy(m => 1L)));
            Assert.ThrowsAny<Exception>(() => _service.InsertToleranzGruppen(new[] { new ToleranzGruppen { Designation = "TG10" } }.GroupBy(m => 1L)));
            Assert.ThrowsAny<Exception>(() => _service.InsertToleranzWerte(new List<Toleranzen> { new Toleranzen { Wert = 9.5 } }));
            Assert.ThrowsAny<Exception>(() => _service.InsertFormstoffe(new List<FormStoffe> { new FormStoffe { PolymereId = 2 } }));
            // Each failing insert must leave its method name in the log as well as throwing.
            foreach (var insert in new[] { "InsertKlimaDaten", "InsertMaszBereiche", "InsertToleranzGruppen", "InsertToleranzWerte", "InsertFormstoffe" })
            {
                Assert.Contains(insert, Log);
            }
        }
    }
}

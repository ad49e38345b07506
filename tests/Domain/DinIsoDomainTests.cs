/*
 * Tests the tolerance-group logic of ISO 20457 and DIN 16742 and the objects built on it. The
 * point rating and the assignment aid turn their inputs into points whose sum is the tolerance
 * group. A project with such a method picks the tolerance for a size, a tool-bound or free
 * dimension and a chosen tolerance series. The realisable-series window adds points from its
 * decisions and publishes the resulting series through the event aggregator. Finally a project
 * goes through JSON and the mapper into the method's edit view model. Tests that publish or
 * resolve services register their objects with the shared service manager first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Prism.Events;
using TaldeVan.DataModel.Core;
using TaldeVan.Definitions;
using TaldeVan.Domain;
using TaldeVan.Language.Properties;
using TaldeVan.Shared.Logic;
using TaldeVan.Shared.Logic.Tuples;
using TaldeVan.Shared.Ui.Provider;
using TaldeVan.Shared.Ui.ViewModels;
using TaldeVan.Ui.ItemViewModels;
using TaldeVan.Ui.PrismEvents;
using TaldeVan.Ui.Provider;
using TaldeVan.Ui.ViewModels.Extras;
using Telvibex.DataContainer;
using Telvibex.PrismServices;
using Xunit;
using static TaldeVan.Domain.MethodePunktbewertung;
using static TaldeVan.Domain.ZuordnungsMethode;
using static TaldeVan.Domain.EntscheidungenRealisierbareTolReihe;

namespace TaldeVan.Tests.Domain
{
    public class DinIsoDomainTests
    {
        // Spritzgießen (1), E > 1200 (1), 0.5 ... 1 % (2), ca. 10 % (1): TG5
        static MethodePunktbewertung Tg5Methode() => new MethodePunktbewertung
        {
            TypeOfFertigungsverfahren = EFertigungsVerfahren.Spritzgießen,
            TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModulGroesser1200,
            RangeOfVerarbeitungsSchwindung = EVerarbeitungsSchwindung.WertZwischen05und1,
            TypeOfSchwindungsUnterschiede = ESchwindungsUnterschiede.Ca10Prozent
        };

        /// <summary>
        /// Builds one two-sided tolerance row; only group, range designation, dimension context and
        /// value matter to the lookups below.
        /// </summary>
        static Toleranzen Toleranz(string gruppe, string bereich, ETypeOfMaszKontext kontext, double wert) => new Toleranzen
        {
            ToleranzGruppen = new ToleranzGruppen { Designation = gruppe },
            Maszbereiche = new Maszbereiche { Designation = bereich },
            MaszKontext = (int)kontext,
            ToleranceContext = (int)ETypeOfToleranzKontext.MasstoleranzBeidseitig,
            Wert = wert
        };

        /// <summary>
        /// Writes $id and $ref markers for shared objects; the same settings read them back in the
        /// round trip.
        /// </summary>
        static readonly JsonSerializerSettings SaveSettings = new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.All };

        [Fact]
        public void Punktbewertung_GroupIsTheSumOfThePoints()
        {
            var methode = Tg5Methode();
            var parameter = new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = methode.TypeOfFertigungsverfahren,
                TypeOfFormstoffSteifigkeit = methode.TypeOfFormstoffSteifigkeit,
                TypeOfVerarbeitungsSchwindung = methode.RangeOfVerarbeitungsSchwindung,
                TypeOfSchwindungsUnterschiede = methode.TypeOfSchwindungsUnterschiede
            };

            // The four outs hold stiffness, shrinkage, differences and process points, 1 + 2 + 1 +
            // 1 = 5.
            Assert.Equal(5, DinIso20457.GetToleranzGruppe(parameter, out var p1, out var p2, out var p3, out var p4));
            Assert.Equal(new int?[] { 1, 2, 1, 1 }, new[] { p1, p2, p3, p4 });
            Assert.True(methode.AllInputsValid());
            // The method object rates stiffness, shrinkage and differences itself and gives the
            // same points as the calculation.
            Assert.Equal(new int?[] { 1, 2, 1 }, new[] { methode.BewertungDerFormstoffSteifigkeit(), methode.BewertungRechenwertVerarbeitungsSchwindung(), methode.BewertungSchwindungsunterschiede() });

            // Only the process changes; by the sum, the new 9 means 5 process points instead of 1.
            parameter.TypeOfFertigungsverfahren = EFertigungsVerfahren.Fließpressen;
            Assert.Equal(9, DinIso20457.GetToleranzGruppe(parameter, out _, out _, out _, out _));

            // One missing input makes the method invalid and its rating of that input null.
            methode.TypeOfSchwindungsUnterschiede = null;
            Assert.False(methode.AllInputsValid());
            Assert.Null(methode.BewertungSchwindungsunterschiede());

            // Rotation moulding with no other input still gives group 9, and the fourth out holds
            // its 6 process points.
            var rotation = new ParamsPunktbewertung { TypeOfFertigungsverfahren = EFertigungsVerfahren.Rotationsform };
            Assert.Equal(9, DinIso20457.GetToleranzGruppe(rotation, out _, out _, out _, out p4));
            Assert.Equal(6, p4);
        }

        [Fact]
        public void Zuordnungshilfe_AnswersGiveThePointsOfTheGroup()
        {
            // CreateInstance returns the base type, so the cast is needed to reach the thermoset
            // inputs.
            var duroplaste = (FmGruppeDuroplaste)FormmasseGruppe.CreateInstance(MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste);
            var methode = new MethodeZuordnungsHilfen { FormMasseGruppe = duroplaste };
            duroplaste.FertigungsVerfahren = EFertigungsVerfahren.Spritzpressen;
            duroplaste.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;

            // The shrinkage-difference answer is still open, so the method is not yet complete.
            Assert.False(methode.AllInputsValid());

            duroplaste.SchwindungsUnterschiedeBeGroesser0Komma5Prozent = FormmasseGruppe.EDuroplasteSchwindungUnterschiede.AbweichungKleinerGleich20Prozent;
            // Points 1 + 2 + 2 + 3 sum to group 8.
            Assert.Equal(8, DinIso20457.GetToleranzGruppe(duroplaste, out var p1, out var p2, out var p3, out var p4));
            Assert.Equal(new int?[] { 1, 2, 2, 3 }, new[] { p1, p2, p3, p4 });
            Assert.True(methode.AllInputsValid());

            // Below 0.5 % shrinkage the differences are not asked and count as the first level.
            duroplaste.VerarbeitungsSchwindungKleiner0Komma5Prozent = true;
            Assert.Equal(6, DinIso20457.GetToleranzGruppe(duroplaste, out _, out _, out _, out _));
            Assert.Equal(1, methode.BewertungSchwindungsunterschiede());
        }

        [Theory]
        [InlineData(MethodeZuordnungsHilfen.EFormmasseGruppe.AmorpheTp, typeof(FmGruppeAmorpheThermoplaste))]
        [InlineData(MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp, typeof(FmGruppeTeilkristThermoplaste))]
        [InlineData(MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe, typeof(FmGruppeWeichelastischeTpUndTpe))]
        [InlineData(MethodeZuordnungsHilfen.EFormmasseGruppe.Lcp, typeof(FmGruppeLCP))]
        [InlineData(MethodeZuordnungsHilfen.EFormmasseGruppe.Gmt, typeof(FmGruppeGMT))]
        [InlineData(MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste, typeof(FmGruppeDuroplaste))]
        public void CreateInstance_MakesTheGroupOfTheType(MethodeZuordnungsHilfen.EFormmasseGruppe typ, Type klasse)
        {
            // Each enum value gives its own subclass, which reports the same enum value back.
            var gruppe = FormmasseGruppe.CreateInstance(typ);

            Assert.IsType(klasse, gruppe);
            Assert.Equal(typ, gruppe.TypeOfFormmasseGruppe);
        }

        [Fact]
        public void CreateInstance_OfTheValueSavedWithoutGroup_MakesNone()
        {
            // The default enum value is what a project saved without a group carries, and it
            // yields null, so a loader must cope with no group.
            Assert.Null(FormmasseGruppe.CreateInstance(default(MethodeZuordnungsHilfen.EFormmasseGruppe)));
        }

        [Fact]
        public void MoeglichesAbmasz_IsTheToleranceOfTheSeriesGroupForSizeAndContext()
        {
            // Besides the matching TG5 tool-bound row there is one row with another range, one
            // with the free context and one with group TG4, each of which must not be taken.
            var toleranzen = new List<Toleranzen>
            {
                Toleranz("TG5", "≤1", ETypeOfMaszKontext.WerkzeugGebunden, 0.01),
                Toleranz("TG5", ">3...6", ETypeOfMaszKontext.WerkzeugGebunden, 0.1),
                Toleranz("TG5", ">3...6", ETypeOfMaszKontext.NichtWerkzeugGebunden, 0.2),
                Toleranz("TG4", ">3...6", ETypeOfMaszKontext.WerkzeugGebunden, 0.05)
            };
            // With the TG5 method the normal series lands on TG5 and the precision series one
            // group finer, on TG4, as the results show.
            var project = new DmProject { ZuordnungsMethode = Tg5Methode() };
            var normal = new ToleranzReihe { Typ = ETypeOfToleranzreihe.Normalfertigung };
            double abmasz = 0;

            // Return 0 means a value was found; true selects tool-bound dimensions, and 5 lies in
            // >3...6.
            Assert.Equal(0, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, true, 5, ref abmasz));
            Assert.Equal(0.1, abmasz);
            Assert.Equal(0, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, false, 5, ref abmasz));
            Assert.Equal(0.2, abmasz);
            Assert.Equal(0, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, new ToleranzReihe { Typ = ETypeOfToleranzreihe.Genaufertigung }, true, 5, ref abmasz));
            Assert.Equal(0.05, abmasz);

            // Preset so the failing calls can show that they leave the value untouched.
            abmasz = 7;
            // -1 comes back for a size no range holds, for a missing series and for a project
            // without a method, and the value stays 7 each time.
            Assert.Equal(-1, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, true, 2000, ref abmasz));
            Assert.Equal(-1, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, null, true, 5, ref abmasz));
            Assert.Equal(-1, new DmProject().GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, true, 5, ref abmasz));
            Assert.Equal(7, abmasz);
        }

        [Fact]
        public void ToleranzenAllerReihen_ColumnNOfTheDetailViewIsSeriesN()
        {
            // One row per group TG1 to TG9 with the group number as value, so a value shows which
            // group a series picked.
            var toleranzen = Enumerable.Range(1, 9).Select(g => Toleranz("TG" + g, ">3...6", ETypeOfMaszKontext.WerkzeugGebunden, g)).ToList();
            var project = new DmProject { ZuordnungsMethode = Tg5Methode() };

            // With the TG5 method this gives the four groups TG2 to TG5 in ascending order.
            var reihen = project.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(toleranzen);

            Assert.Equal(new[] { "TG2", "TG3", "TG4", "TG5" }, reihen.Select(m => m.ToleranzGruppen.Designation));
            // The detail view sorts them descending; its column n must show what series n gives.
            var spalten = reihen.OrderByDescending(m => m.ToleranzGruppen.Designation).ToList();
            // These four series' enum values serve as column indexes into the descending list, so
            // each must match its column's group.
            foreach (ETypeOfToleranzreihe reihe in new[] { ETypeOfToleranzreihe.Vorstand_TBM, ETypeOfToleranzreihe.Vorstand_TFS, ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TBM, ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TFS })
            {
                double abmasz = 0;
                project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, new ToleranzReihe { Typ = reihe }, true, 5, ref abmasz);
                Assert.Equal(spalten[(int)reihe].Wert, abmasz);
            }

            // An assignment-aid method without a group has no point total, so the list is null.
            Assert.Null(new DmProject { ZuordnungsMethode = new MethodeZuordnungsHilfen() }.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(toleranzen));
        }

        /// <summary>
        /// Lower bounds after "&gt;" are exclusive and upper bounds inclusive: 1.0 lies outside
        /// &gt;1...3, but 3.0 lies inside.
        /// </summary>
        [Theory]
        [InlineData("<=1", 1.0, true)]
        [InlineData("<=1", 1.01, false)]
        [InlineData(">1...3", 1.0, false)]
        [InlineData(">1...3", 3.0, true)]
        [InlineData(">1...3", 3.5, false)]
        public void IstDasMaszImBereich_ReadsTheDesignationsAsTheScreensShowThem(string designation, double masz, bool imBereich)
        {
            // GuiManagerDinIso rewrites the stored "<=" before anything reads the ranges.
            Assert.Equal(imBereich, DmToleranz.IstDasMaßImBereich(designation.Replace("<=", "≤"), masz));
            // A missing size gives null rather than false.
            Assert.Null(DmToleranz.IstDasMaßImBereich(designation.Replace("<=", "≤"), null));
        }

        [Fact]
        public void Entscheidungen_GivePointsAndSeriesOnlyWhenAllAreMade()
        {
            // Registered with the service manager before the window is built, so the series it
            // publishes reaches the subscriber below.
            var eventAggregator = new EventAggregator();
            PrismServiceManager.Instance.RegisterInstance<IEventAggregator>(eventAggregator);
            ETypeOfToleranzreihe? veroeffentlicht = null;
            // Keeps the last published series; the reset below publishes null.
            eventAggregator.GetEvent<RealisierbareTolReiheChangedEvent>().Subscribe(m => veroeffentlicht = m);
            var entscheidungen = new EntscheidungenRealisierbareTolReihe();
            // The window's first choices (a point each) and the usual checks, the packaging still open.
            var fenster = new RealisierbareToleranzreiheViewModel(entscheidungen)
            {
                TypWare = E_Typware.TypewareWirdEingesetzt,
                FertBedFertigung = E_FertBedingungenFert.NormaleWerkstattUmgebung,
                FertBedMasch = E_FertBedingungenMasch.StandardSgMaschinen,
                Personal = E_Personal.AngelerntesPersonal,
                EinlegeTeile = E_EinlegeTeile.EinlegeTeileMitReduziertenToleranzen,
                WkzAnforderung = E_Werkzeug.NormaleAnfertigungsGenauigkeit,
                QsUeblichePruefungen = true,
                FtkMitComputerunterstuetzung = true
            };
            // Checks points, last published series and result text together after each change.
            void Ergebnis(int punkte, ETypeOfToleranzreihe? reihe, string text)
            {
                Assert.Equal(punkte, fenster.Points);
                Assert.Equal(reihe, veroeffentlicht);
                Assert.Equal(text, fenster.ResultToleranzReiheAsText);
            }

            // While the packaging is still open no points are counted and no text is given.
            Assert.Null(fenster.Points);
            Assert.Null(fenster.ResultToleranzReiheAsText);

            fenster.Verpackung = E_Verpackung.UeblicheBedingungen;
            // 9 points are not enough for a series: nothing is published and the text asks for a
            // critical check of the conditions.
            Ergebnis(9, null, Resources.KritischePruefungBedingungen);
            fenster.HandlingsGeraete = true;
            // The handling devices add one point, and 10 points reach normal production.
            Ergebnis(10, ETypeOfToleranzreihe.Normalfertigung, Resources.Normalfertigung);
            // The chained assignment sets three checks, one point each, so 10 becomes 13.
            fenster.FtkGeringeAnzahlEngTolMasze = fenster.KeinRecyclatZusatz = fenster.FrmMaszhaltigRelEigenschaften = true;
            Ergebnis(13, ETypeOfToleranzreihe.Normalfertigung, Resources.Normalfertigung);
            // Specialised staff add one more point, and 14 reaches precise production.
            fenster.Personal = E_Personal.FachspezifischesPersonal;
            Ergebnis(14, ETypeOfToleranzreihe.Genaufertigung, Resources.Genaufertigung);
            // These four choices together lift 14 to 18 points, which is precision production.
            fenster.TypWare = E_Typware.TypewareMitLiefertoleranzen;
            fenster.FertBedFertigung = E_FertBedingungenFert.FertigungUnterKlimabedingungen;
            fenster.FertBedMasch = E_FertBedingungenMasch.GeregelteSgm;
            fenster.EinlegeTeile = E_EinlegeTeile.KeineEinlegeteile;
            Ergebnis(18, ETypeOfToleranzreihe.Praezisionsfertigung, Resources.Praezisionsfertigung);
            // Four more answers reach 23 points and the special precision series.
            fenster.Personal = E_Personal.BesondersGeschultesPersonal;
            fenster.WkzAnforderung = E_Werkzeug.HoheAnforderungenTemperierung;
            fenster.QsErweitertePruefung = E_QsPruefung.EngmaschigePruefung;
            fenster.Verpackung = E_Verpackung.SpezielleVerpackung;
            Ergebnis(23, ETypeOfToleranzreihe.PraezisionsSonderfertigung, Resources.PraezisionsSonderfertigung);

            // Reset clears every decision, publishes null and drops the text.
            fenster.CmdResetEingaben.Execute(null);

            Assert.False(entscheidungen.AlleEntscheidungenGetroffen());
            Assert.Null(veroeffentlicht);
            Assert.Null(fenster.ResultToleranzReiheAsText);

            // A window without decisions fails to rate them once, and without recursion.
            Assert.Null(new RealisierbareToleranzreiheViewModel(null).ResultToleranzReiheAsText);
        }

        [Fact]
        public void AProject_SurvivesTheProjectFileAndTheMapper()
        {
            // The load step resolves the demo-version provider from the service manager, so it is
            // registered first.
            PrismServiceManager.Instance.RegisterInstance(new DinIso20457DemoVersionProvider());
            var gruppe = (FmGruppeTeilkristThermoplaste)FormmasseGruppe.CreateInstance(MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp);
            // These answers for a semi-crystalline thermoplastic rate to group 7, which is checked
            // at the end.
            gruppe.IsEModulGroesserGleich1200 = false;
            gruppe.FormmasseMitFuellUndVerstaerkungsStoffe = false;
            gruppe.VerarbeitungsSchindungOhneFuellUndVerstStoffe = FormmasseGruppe.EVerarbSchwindingOhneFuellUndVerstStoffe.VSchwindung1Bis2Prozent;
            gruppe.IsSchwindungsanisotropieNichtNennenswert = true;
            var project = new DmProject { Name = "Gehäuse", ZuordnungsMethode = new MethodeZuordnungsHilfen { FormMasseGruppe = gruppe } };
            var reihe = new ItemTolReiheViewModel { ToleranzReihe = new ToleranzReihe { Typ = ETypeOfToleranzreihe.Genaufertigung } };
            // As SaveProjectData fills the container (the fields used here).
            var container = new DataContainerTaldeVan
            {
                DataVersion = "3.2",
                ProjektName = project.Name,
                NennMaszItems = new List<object>
                {
                    new { ErforderlicherWertFunktionsmasz = 0.1, Bemerkungen = "Rand", IsWerkzeuggebunden = true, Typ = reihe.ToleranzReihe.Typ, IsWanddickenMasz = false, LängenMaß = 12.5 }
                },
                MethodePunktbewertung = project.ZuordnungsMethode is MethodePunktbewertung,
                FormmasseGruppeZuordnungsHilfe = project.FormMasseGruppe.TypeOfFormmasseGruppe,
                FormmasseGruppeInputs = project.FormMasseGruppe.GetInputs()
            };

            // A round trip through indented JSON with references kept; the anonymous dimension
            // item comes back as a JObject, since the list holds plain objects.
            var data = JsonConvert.DeserializeObject<DataContainerTaldeVan>(JsonConvert.SerializeObject(container, Formatting.Indented, SaveSettings));
            // As LoadDataFromDataContainer reads it (from version 3.2 on the length is "LängenMaß") ...
            var masz = (JObject)data.NennMaszItems.Single();
            // The group is rebuilt from its saved enum value, passed through the demo-version
            // provider by ref, and only then given its saved inputs, as the loader does.
            var geladen = FormmasseGruppe.CreateInstance(data.FormmasseGruppeZuordnungsHilfe);
            PrismServiceManager.Instance.Resolve<DinIso20457DemoVersionProvider>().SetDemoVersionForFormmasseGruppe(ref geladen);
            geladen.SetInputs(data.FormmasseGruppeInputs);
            var p = new DmProject { Name = data.ProjektName, ZuordnungsMethode = new MethodeZuordnungsHilfen { FormMasseGruppe = geladen } };
            // ... and LoadTheProject maps it into the shown project and its method's edit view model.
            var shown = new DmProject { ZuordnungsMethode = new MethodeZuordnungsHilfen() };
            // The mapper copies into the shown project, which is passed by ref.
            new DataMapper().MapDataContainerProjectToProject(p, ref shown);
            var methodeEdit = new BewertungsMethodeEditViewModel();
            // The edit view model gets its group through this handler, so it is attached before
            // mapping.
            methodeEdit.OnGetToleranzGruppe_ZuordnungsHilfe += m => DinIso20457.GetToleranzGruppe(m, out _, out _, out _, out _);
            methodeEdit.MapToViewModel_FormmasseGruppe(shown.FormMasseGruppe);

            Assert.False(data.MethodePunktbewertung);
            Assert.Equal(12.5, masz["LängenMaß"]?.Value<double?>());
            // The series was written as its number, so it is read as int and cast back.
            Assert.Equal(reihe.ToleranzReihe.Typ, (ETypeOfToleranzreihe?)masz["Typ"]?.Value<int>());
            Assert.Equal(project.Name, shown.Name);
            Assert.Equal(gruppe.GetInputs(), shown.FormMasseGruppe.GetInputs());
            // The original and the mapped group both rate to 7, so the inputs survived the file
            // and the mapper.
            Assert.Equal(7, DinIso20457.GetToleranzGruppe(gruppe, out _, out _, out _, out _));
            Assert.Equal(7, methodeEdit.ToleranzGruppe);
        }
    }
}

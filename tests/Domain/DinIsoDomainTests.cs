using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TaldeVan.DataModel.Core;
using TaldeVan.Definitions;
using TaldeVan.Domain;
using TaldeVan.Shared.Logic;
using TaldeVan.Shared.Logic.Tuples;
using Telvibex.DataContainer;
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

        static Toleranzen Toleranz(string gruppe, string bereich, ETypeOfMaszKontext kontext, double wert) => new Toleranzen
        {
            ToleranzGruppen = new ToleranzGruppen { Designation = gruppe },
            Maszbereiche = new Maszbereiche { Designation = bereich },
            MaszKontext = (int)kontext,
            ToleranceContext = 1,
            Wert = wert
        };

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

            Assert.Equal(5, DinIso20457.GetToleranzGruppe(parameter, out var p1, out var p2, out var p3, out var p4));
            Assert.Equal(new int?[] { 1, 2, 1, 1 }, new[] { p1, p2, p3, p4 });
            Assert.True(methode.AllInputsValid());
            Assert.Equal(new int?[] { 1, 2, 1 }, new[] { methode.BewertungDerFormstoffSteifigkeit(), methode.BewertungRechenwertVerarbeitungsSchwindung(), methode.BewertungSchwindungsunterschiede() });

            parameter.TypeOfFertigungsverfahren = EFertigungsVerfahren.Fließpressen;
            Assert.Equal(9, DinIso20457.GetToleranzGruppe(parameter, out _, out _, out _, out _));

            methode.TypeOfSchwindungsUnterschiede = null;
            Assert.False(methode.AllInputsValid());
            Assert.Null(methode.BewertungSchwindungsunterschiede());

            var rotation = new ParamsPunktbewertung { TypeOfFertigungsverfahren = EFertigungsVerfahren.Rotationsform };
            Assert.Equal(9, DinIso20457.GetToleranzGruppe(rotation, out _, out _, out _, out p4));
            Assert.Equal(6, p4);
        }

        [Fact]
        public void Zuordnungshilfe_AnswersGiveThePointsOfTheGroup()
        {
            var duroplaste = (FmGruppeDuroplaste)FormmasseGruppe.CreateInstance(MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste);
            var methode = new MethodeZuordnungsHilfen { FormMasseGruppe = duroplaste };
            duroplaste.FertigungsVerfahren = EFertigungsVerfahren.Spritzpressen;
            duroplaste.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;

            Assert.False(methode.AllInputsValid());

            duroplaste.SchwindungsUnterschiedeBeGroesser0Komma5Prozent = FormmasseGruppe.EDuroplasteSchwindungUnterschiede.AbweichungKleinerGleich20Prozent;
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
            var gruppe = FormmasseGruppe.CreateInstance(typ);

            Assert.IsType(klasse, gruppe);
            Assert.Equal(typ, gruppe.TypeOfFormmasseGruppe);
        }

        [Fact]
        public void CreateInstance_OfTheValueSavedWithoutGroup_MakesNone()
        {
            Assert.Null(FormmasseGruppe.CreateInstance(default(MethodeZuordnungsHilfen.EFormmasseGruppe)));
        }

        [Fact]
        public void MoeglichesAbmasz_IsTheToleranceOfTheSeriesGroupForSizeAndContext()
        {
            var toleranzen = new List<Toleranzen>
            {
                Toleranz("TG5", "≤1", ETypeOfMaszKontext.WerkzeugGebunden, 0.01),
                Toleranz("TG5", ">3...6", ETypeOfMaszKontext.WerkzeugGebunden, 0.1),
                Toleranz("TG5", ">3...6", ETypeOfMaszKontext.NichtWerkzeugGebunden, 0.2),
                Toleranz("TG4", ">3...6", ETypeOfMaszKontext.WerkzeugGebunden, 0.05)
            };
            var project = new DmProject { ZuordnungsMethode = Tg5Methode() };
            var normal = new ToleranzReihe { Typ = ETypeOfToleranzreihe.Normalfertigung };
            double abmasz = 0;

            Assert.Equal(0, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, true, 5, ref abmasz));
            Assert.Equal(0.1, abmasz);
            Assert.Equal(0, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, false, 5, ref abmasz));
            Assert.Equal(0.2, abmasz);
            Assert.Equal(0, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, new ToleranzReihe { Typ = ETypeOfToleranzreihe.Genaufertigung }, true, 5, ref abmasz));
            Assert.Equal(0.05, abmasz);

            abmasz = 7;
            Assert.Equal(-1, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, true, 2000, ref abmasz));
            Assert.Equal(-1, project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, null, true, 5, ref abmasz));
            Assert.Equal(-1, new DmProject().GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, normal, true, 5, ref abmasz));
            Assert.Equal(7, abmasz);
        }

        [Fact]
        public void ToleranzenAllerReihen_ColumnNOfTheDetailViewIsSeriesN()
        {
            var toleranzen = Enumerable.Range(1, 9).Select(g => Toleranz("TG" + g, ">3...6", ETypeOfMaszKontext.WerkzeugGebunden, g)).ToList();
            var project = new DmProject { ZuordnungsMethode = Tg5Methode() };

            var reihen = project.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(toleranzen);

            Assert.Equal(new[] { "TG2", "TG3", "TG4", "TG5" }, reihen.Select(m => m.ToleranzGruppen.Designation));
            // The detail view sorts them descending; its column n must show what series n gives.
            var spalten = reihen.OrderByDescending(m => m.ToleranzGruppen.Designation).ToList();
            foreach (ETypeOfToleranzreihe reihe in new[] { ETypeOfToleranzreihe.Vorstand_TBM, ETypeOfToleranzreihe.Vorstand_TFS, ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TBM, ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TFS })
            {
                double abmasz = 0;
                project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzen, new ToleranzReihe { Typ = reihe }, true, 5, ref abmasz);
                Assert.Equal(spalten[(int)reihe].Wert, abmasz);
            }

            Assert.Null(new DmProject { ZuordnungsMethode = new MethodeZuordnungsHilfen() }.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(toleranzen));
        }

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
            Assert.Null(DmToleranz.IstDasMaßImBereich(designation.Replace("<=", "≤"), null));
        }

        [Fact]
        public void Entscheidungen_GivePointsAndSeriesOnlyWhenAllAreMade()
        {
            var entscheidungen = new EntscheidungenRealisierbareTolReihe
            {
                TypWare = E_Typware.TypewareMitLiefertoleranzen,
                FertBedFertigung = E_FertBedingungenFert.FertigungUnterKlimabedingungen,
                FertBedMasch = E_FertBedingungenMasch.StandardSgMaschinen,
                Personal = E_Personal.FachspezifischesPersonal,
                EinlegeTeile = E_EinlegeTeile.KeineEinlegeteile,
                WkzAnforderung = E_Werkzeug.NormaleAnfertigungsGenauigkeit,
                QsUeblichePruefungen = true,
                FtkMitComputerunterstuetzung = true,
                HandlingsGeraete = true
            };

            Assert.False(entscheidungen.AlleEntscheidungenGetroffen());
            Assert.Null(entscheidungen.GetPoints());
            Assert.Null(entscheidungen.GetResult(entscheidungen.GetPoints()));

            entscheidungen.Verpackung = E_Verpackung.UeblicheBedingungen;
            Assert.True(entscheidungen.AlleEntscheidungenGetroffen());
            Assert.Equal(14, entscheidungen.GetPoints());
            Assert.Equal(ETypeOfToleranzreihe.Genaufertigung, entscheidungen.GetResult(14));

            entscheidungen.QsErweitertePruefung = E_QsPruefung.EngmaschigePruefung;
            Assert.Equal(16, entscheidungen.GetPoints());

            Assert.Null(entscheidungen.GetResult(9));
            Assert.Equal(ETypeOfToleranzreihe.Normalfertigung, entscheidungen.GetResult(10));
            Assert.Equal(ETypeOfToleranzreihe.Normalfertigung, entscheidungen.GetResult(13));
            Assert.Equal(ETypeOfToleranzreihe.Praezisionsfertigung, entscheidungen.GetResult(18));
            Assert.Equal(ETypeOfToleranzreihe.PraezisionsSonderfertigung, entscheidungen.GetResult(23));

            entscheidungen.Reset();
            Assert.False(entscheidungen.AlleEntscheidungenGetroffen());
        }

        [Fact]
        public void PunktbewertungInputs_SurviveTheProjectFile()
        {
            var methode = Tg5Methode();
            methode.TypeOfSchwindungsUnterschiede = null;
            var project = new DmProject { ZuordnungsMethode = methode };
            var container = new DataContainerTaldeVan
            {
                DataVersion = "3.2",
                MethodePunktbewertung = true,
                PunktbewertungInputs = project.ZuordnungsMethode.Inputs(
                    nameof(MethodePunktbewertung.TypeOfFertigungsverfahren),
                    nameof(MethodePunktbewertung.TypeOfFormstoffSteifigkeit),
                    nameof(MethodePunktbewertung.RangeOfVerarbeitungsSchwindung),
                    nameof(MethodePunktbewertung.TypeOfSchwindungsUnterschiede)),
                EntscheidungenRealisierbareTolReihe = project.EntscheidungenRealisierbareTolReihe
            };

            var data = JsonConvert.DeserializeObject<DataContainerTaldeVan>(JsonConvert.SerializeObject(container, Formatting.Indented, SaveSettings));

            Assert.Equal(methode.TypeOfFertigungsverfahren, DomainModelBase.ExtractInputsData<EFertigungsVerfahren?>(data.PunktbewertungInputs, "TypeOfFertigungsverfahren"));
            Assert.Equal(methode.TypeOfFormstoffSteifigkeit, DomainModelBase.ExtractInputsData<EFormstoffSteifigkeit?>(data.PunktbewertungInputs, "TypeOfFormstoffSteifigkeit"));
            Assert.Equal(methode.RangeOfVerarbeitungsSchwindung, DomainModelBase.ExtractInputsData<EVerarbeitungsSchwindung?>(data.PunktbewertungInputs, "RangeOfVerarbeitungsSchwindung"));
            Assert.Null(DomainModelBase.ExtractInputsData<ESchwindungsUnterschiede?>(data.PunktbewertungInputs, "TypeOfSchwindungsUnterschiede"));
        }

        [Fact]
        public void FormmasseGruppeInputs_SurviveTheProjectFileAndTheMapper()
        {
            var gruppe = (FmGruppeTeilkristThermoplaste)FormmasseGruppe.CreateInstance(MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp);
            gruppe.IsEModulGroesserGleich1200 = false;
            gruppe.FormmasseMitFuellUndVerstaerkungsStoffe = false;
            gruppe.VerarbeitungsSchindungOhneFuellUndVerstStoffe = FormmasseGruppe.EVerarbSchwindingOhneFuellUndVerstStoffe.VSchwindung1Bis2Prozent;
            gruppe.IsSchwindungsanisotropieNichtNennenswert = true;
            var container = new DataContainerTaldeVan
            {
                FormmasseGruppeZuordnungsHilfe = gruppe.TypeOfFormmasseGruppe,
                FormmasseGruppeInputs = gruppe.GetInputs()
            };

            var data = JsonConvert.DeserializeObject<DataContainerTaldeVan>(JsonConvert.SerializeObject(container, SaveSettings));
            var geladen = FormmasseGruppe.CreateInstance(data.FormmasseGruppeZuordnungsHilfe);
            geladen.SetInputs(data.FormmasseGruppeInputs);
            // DataMapper hands the inputs on as a List.
            var kopie = FormmasseGruppe.CreateInstance(geladen.TypeOfFormmasseGruppe);
            kopie.SetInputs((List<KeyValuePair<string, object>>)geladen.GetInputs());

            Assert.Equal(gruppe.GetInputs(), geladen.GetInputs());
            Assert.Equal(gruppe.GetInputs(), kopie.GetInputs());
            Assert.Equal(7, DinIso20457.GetToleranzGruppe(kopie, out _, out _, out _, out _));
        }
    }
}

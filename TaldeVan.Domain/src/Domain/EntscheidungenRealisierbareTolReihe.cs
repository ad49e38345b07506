using System;
using System.Linq;
using TaldeVan.Definitions;
using TaldeVan.Shared.Logic;

namespace TaldeVan.Domain
{
    /// <summary>
    /// The manufacturing conditions from which the achievable tolerance series follows: one choice
    /// in each of the groups 2 to 8 (quality assurance: the usual checks or an extended one) and
    /// the optional ticks. The standard's figures are not in the code; the plainest rule is used:
    /// each choice scores its place in its list (1 for the first), the usual checks 1, every tick
    /// 1. The sum runs from 8 to 23; up to 9 points no series is reached (the conditions must be
    /// checked critically), from 10 on every 4 points give the next finer series.
    /// </summary>
    public class EntscheidungenRealisierbareTolReihe
    {
        #region Enums

        public enum E_Typware
        {
            TypewareWirdEingesetzt,
            TypewareMitLiefertoleranzen
        }

        public enum E_FertBedingungenFert
        {
            NormaleWerkstattUmgebung,
            FertigungUnterKlimabedingungen
        }

        public enum E_FertBedingungenMasch
        {
            StandardSgMaschinen,
            GeregelteSgm
        }

        public enum E_Personal
        {
            AngelerntesPersonal,
            FachspezifischesPersonal,
            BesondersGeschultesPersonal
        }

        public enum E_EinlegeTeile
        {
            EinlegeTeileMitReduziertenToleranzen,
            KeineEinlegeteile
        }

        public enum E_Werkzeug
        {
            NormaleAnfertigungsGenauigkeit,
            HoheAnforderungenTemperierung
        }

        /// <summary>
        /// The extended checks; place 1 is taken by the usual checks (QsUeblichePruefungen).
        /// </summary>
        public enum E_QsPruefung
        {
            MitSpeziellenMaszPruefungen = 1,
            EngmaschigePruefung = 2
        }

        public enum E_Verpackung
        {
            UeblicheBedingungen,
            SpezielleVerpackung
        }

        #endregion

        private const int KritischeGesamtpunktzahl = 9;
        private const int PunkteJeToleranzreihe = 4;

        public bool FtkMitComputerunterstuetzung { get; set; }
        public bool FtkGeringeAnzahlEngTolMasze { get; set; }
        public bool KeinRecyclatZusatz { get; set; }
        public bool FrmMaszhaltigRelEigenschaften { get; set; }
        public E_Typware? TypWare { get; set; }
        public E_FertBedingungenFert? FertBedFertigung { get; set; }
        public E_FertBedingungenMasch? FertBedMasch { get; set; }
        public E_Personal? Personal { get; set; }
        public E_EinlegeTeile? EinlegeTeile { get; set; }
        public bool HandlingsGeraete { get; set; }
        public E_Werkzeug? WkzAnforderung { get; set; }
        public bool QsUeblichePruefungen { get; set; }
        public E_QsPruefung? QsErweitertePruefung { get; set; }
        public E_Verpackung? Verpackung { get; set; }

        public bool AlleEntscheidungenGetroffen()
        {
            return TypWare != null && FertBedFertigung != null && FertBedMasch != null && Personal != null
                   && EinlegeTeile != null && WkzAnforderung != null && Verpackung != null
                   && (QsUeblichePruefungen || QsErweitertePruefung != null);
        }

        /// <summary>
        /// Null until every decision is made.
        /// </summary>
        public int? GetPoints()
        {
            if (!AlleEntscheidungenGetroffen())
            {
                return null;
            }

            var haken = new[] { FtkMitComputerunterstuetzung, FtkGeringeAnzahlEngTolMasze, KeinRecyclatZusatz, FrmMaszhaltigRelEigenschaften, HandlingsGeraete };

            return DinIso20457.Punkte(TypWare) + DinIso20457.Punkte(FertBedFertigung) + DinIso20457.Punkte(FertBedMasch)
                   + DinIso20457.Punkte(Personal) + DinIso20457.Punkte(EinlegeTeile) + DinIso20457.Punkte(WkzAnforderung)
                   + (DinIso20457.Punkte(QsErweitertePruefung) ?? 1) + DinIso20457.Punkte(Verpackung)
                   + haken.Count(m => m);
        }

        /// <summary>
        /// Null for no points and for 9 points or fewer.
        /// </summary>
        public ETypeOfToleranzreihe? GetResult(int? points)
        {
            if (points == null || points <= KritischeGesamtpunktzahl)
            {
                return null;
            }

            var stufe = (points.Value - KritischeGesamtpunktzahl - 1) / PunkteJeToleranzreihe;
            return (ETypeOfToleranzreihe)Math.Min(stufe, (int)ETypeOfToleranzreihe.PraezisionsSonderfertigung);
        }

        public void Reset()
        {
            FtkMitComputerunterstuetzung = false;
            FtkGeringeAnzahlEngTolMasze = false;
            KeinRecyclatZusatz = false;
            FrmMaszhaltigRelEigenschaften = false;
            TypWare = null;
            FertBedFertigung = null;
            FertBedMasch = null;
            Personal = null;
            EinlegeTeile = null;
            HandlingsGeraete = false;
            WkzAnforderung = null;
            QsUeblichePruefungen = false;
            QsErweitertePruefung = null;
            Verpackung = null;
        }
    }
}

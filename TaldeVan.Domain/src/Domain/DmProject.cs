using System;
using System.Collections.Generic;
using System.Linq;
using TaldeVan.DataModel.Core;
using TaldeVan.Definitions;
using TaldeVan.Language.Properties;
using static TaldeVan.Domain.EntscheidungenRealisierbareTolReihe;

namespace TaldeVan.Domain
{
    /// <summary>
    /// One project: its data, the assignment method that gives its tolerance group, and the
    /// decisions on the achievable tolerance series.
    /// </summary>
    public class DmProject
    {
        public string ApplicationVersion { get; set; }
        public string Name { get; set; }
        public string Bearbeiter { get; set; }
        public string Beschreibung { get; set; }
        public string Formmasse { get; set; }
        public DateTime? Erzeugt { get; set; }
        public DateTime? LetzteBearbeitung { get; set; }
        public bool ReadOnlyToleranzreihe { get; set; }
        public EntscheidungenRealisierbareTolReihe EntscheidungenRealisierbareTolReihe { get; set; } = new EntscheidungenRealisierbareTolReihe();
        public ZuordnungsMethode ZuordnungsMethode { get; set; }

        /// <summary>
        /// The group of the assignment-aid method; null, and not set, under any other method.
        /// </summary>
        public FormmasseGruppe FormMasseGruppe
        {
            get { return (ZuordnungsMethode as MethodeZuordnungsHilfen)?.FormMasseGruppe; }
            set
            {
                if (ZuordnungsMethode is MethodeZuordnungsHilfen methodeZuordnungsHilfen)
                {
                    methodeZuordnungsHilfen.FormMasseGruppe = value;
                }
            }
        }

        public MethodeZuordnungsHilfen.EFormmasseGruppe? TypeOfFormmasseGruppe
        {
            get { return FormMasseGruppe?.TypeOfFormmasseGruppe; }
        }

        /// <summary>
        /// The texts of the decisions made, in the order of the decision groups.
        /// </summary>
        public List<string> GetListeDerEntscheidungen()
        {
            var e = EntscheidungenRealisierbareTolReihe;
            var entscheidungen = new List<(bool getroffen, string text)>
            {
                (e.FtkMitComputerunterstuetzung, Resources.RTR_1Computergestuetzt),
                (e.FtkGeringeAnzahlEngTolMasze, Resources.RTR_1WenigeEngTolMasze),
                (e.KeinRecyclatZusatz, Resources.RTR_2KeinRecyclat),
                (e.FrmMaszhaltigRelEigenschaften, Resources.RTR_2MaszRelevanteEigeschalfteBeruecksichtigt),
                (e.TypWare == E_Typware.TypewareWirdEingesetzt, Resources.RTR_2TypewareWirdEingesetzt),
                (e.TypWare == E_Typware.TypewareMitLiefertoleranzen, Resources.RTR_2TypewareMitLiefertoleranzen),
                (e.FertBedFertigung == E_FertBedingungenFert.NormaleWerkstattUmgebung, Resources.RTR_3NormaleWerkstattUmgebung),
                (e.FertBedFertigung == E_FertBedingungenFert.FertigungUnterKlimabedingungen, Resources.RTR_3FertigungUnterKlimabedinungen),
                (e.FertBedMasch == E_FertBedingungenMasch.StandardSgMaschinen, Resources.RTR_3StandardSgMaschinen),
                (e.FertBedMasch == E_FertBedingungenMasch.GeregelteSgm, Resources.RTR_3GeregelteSgm),
                (e.Personal == E_Personal.AngelerntesPersonal, Resources.RTR_4AngelerntesPersonal),
                (e.Personal == E_Personal.FachspezifischesPersonal, Resources.RTR_4FachspezPersonal),
                (e.Personal == E_Personal.BesondersGeschultesPersonal, Resources.RTR_4BesondersGeschultesPersonal),
                (e.EinlegeTeile == E_EinlegeTeile.EinlegeTeileMitReduziertenToleranzen, Resources.RTR_5EinlegeTeileMitRedTolreanzen),
                (e.EinlegeTeile == E_EinlegeTeile.KeineEinlegeteile, Resources.RTR_5KeineEinlegeteile),
                (e.HandlingsGeraete, Resources.RTR_5Handlingsgeraet),
                (e.WkzAnforderung == E_Werkzeug.NormaleAnfertigungsGenauigkeit, Resources.RTR_6NormaleAnfertGenauigkeit),
                (e.WkzAnforderung == E_Werkzeug.HoheAnforderungenTemperierung, Resources.RTR_6HoeheAnforderungenTemperierung),
                (e.QsUeblichePruefungen, Resources.RTR_7UeblichePruefung),
                (e.QsErweitertePruefung == E_QsPruefung.MitSpeziellenMaszPruefungen, Resources.RTR_7MitSpeziellenMaszPruefungen),
                (e.QsErweitertePruefung == E_QsPruefung.EngmaschigePruefung, Resources.RTR_7EngmaschigePruefung),
                (e.Verpackung == E_Verpackung.UeblicheBedingungen, Resources.RTR_8UeblicheBedingungen),
                (e.Verpackung == E_Verpackung.SpezielleVerpackung, Resources.RTR_8SpezielleVerpackung)
            };

            return entscheidungen.Where(m => m.getroffen).Select(m => m.text).ToList();
        }

        /// <summary>
        /// The tolerances of the project's group and of the three finer groups that the other
        /// series use, ordered by group designation (the project's group last); null while the
        /// project has no group.
        /// </summary>
        public List<Toleranzen> GetToleranzenAllerToleranzreihenByGesamtpunktzahl(List<Toleranzen> toleranzen)
        {
            var toleranzGruppe = ZuordnungsMethode?.GetToleranzGruppe(out _, out _, out _, out _);
            if (toleranzGruppe == null)
            {
                return null;
            }

            var reihen = new[] { ETypeOfToleranzreihe.Normalfertigung, ETypeOfToleranzreihe.Genaufertigung, ETypeOfToleranzreihe.Praezisionsfertigung, ETypeOfToleranzreihe.PraezisionsSonderfertigung };
            var gruppen = reihen.Select(m => ToleranzGruppeDerReihe(toleranzGruppe.Value, m)).ToList();

            return toleranzen.Where(m => gruppen.Contains(m.ToleranzGruppen?.Designation)).OrderBy(m => m.ToleranzGruppen.Designation).ToList();
        }

        /// <summary>
        /// The tolerance of the series' group for the size and the tool-bound context. Returns 0
        /// when found, -1 when the project has no group or no tolerance fits; moeglichesAbmasz is
        /// set only on success.
        /// </summary>
        public int GetMoeglichesAbmaszBySelectedToleranzreihe(List<Toleranzen> toleranzen, ToleranzReihe toleranzReihe, bool isWerkzeuggebunden, double? masz, ref double moeglichesAbmasz)
        {
            var toleranzGruppe = ZuordnungsMethode?.GetToleranzGruppe(out _, out _, out _, out _);
            if (toleranzGruppe == null || toleranzReihe == null)
            {
                return -1;
            }

            var gruppe = ToleranzGruppeDerReihe(toleranzGruppe.Value, toleranzReihe.Typ);
            var maszKontext = (int)(isWerkzeuggebunden ? ETypeOfMaszKontext.WerkzeugGebunden : ETypeOfMaszKontext.NichtWerkzeugGebunden);
            var toleranz = toleranzen.FirstOrDefault(m => m.ToleranzGruppen?.Designation == gruppe
                                                          && m.MaszKontext == maszKontext
                                                          && DmToleranz.IstDasMaßImBereich(m.Maszbereiche.Designation, masz) == true);
            if (toleranz == null)
            {
                return -1;
            }

            moeglichesAbmasz = toleranz.Wert;
            return 0;
        }

        /// <summary>
        /// Series n uses the group n steps finer than the project's group ("TG5" → "TG4" ...).
        /// </summary>
        private static string ToleranzGruppeDerReihe(int toleranzGruppe, ETypeOfToleranzreihe toleranzreihe)
        {
            return "TG" + (toleranzGruppe - (int)toleranzreihe);
        }
    }
}

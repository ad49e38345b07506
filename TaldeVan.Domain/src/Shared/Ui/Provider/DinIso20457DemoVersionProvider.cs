using System.Linq;
using TaldeVan.Domain;

namespace TaldeVan.Shared.Ui.Provider
{
    /// <summary>
    /// The limits of the demo version, which holds until the licence check declares the full
    /// version: sizes only within the bounds each input passes, and injection moulding only, i.e.
    /// the point rating with no other process and the assignment aids with only the groups that
    /// are injection moulded by definition.
    /// </summary>
    public class DinIso20457DemoVersionProvider
    {
        private static readonly MethodeZuordnungsHilfen.EFormmasseGruppe[] DemoFormmasseGruppen =
        {
            MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp,
            MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe,
            MethodeZuordnungsHilfen.EFormmasseGruppe.Lcp
        };

        public bool FullVersion { get; private set; }

        public void SetAsFullVersion(bool fullVersion)
        {
            FullVersion = fullVersion;
        }

        /// <summary>
        /// True when the size may be used: always in the full version, in the demo only without a
        /// size or within min and max (inclusive). fixedMasz is the size that may be used, null for
        /// a rejected one.
        /// </summary>
        public bool CheckMaß(double? masz, double min, double max, out double? fixedMasz)
        {
            var zulaessig = FullVersion || masz == null || masz >= min && masz <= max;
            fixedMasz = zulaessig ? masz : null;
            return zulaessig;
        }

        /// <summary>
        /// In the demo a process other than injection moulding is removed from the rating.
        /// </summary>
        public void SetDemoVersionForPunktbewertung(ref MethodePunktbewertung methodePunktbewertung)
        {
            if (!FullVersion && methodePunktbewertung.TypeOfFertigungsverfahren != ZuordnungsMethode.EFertigungsVerfahren.Spritzgießen)
            {
                methodePunktbewertung.TypeOfFertigungsverfahren = null;
            }
        }

        /// <summary>
        /// In the demo a group outside the demo groups is dropped (set to null).
        /// </summary>
        public void SetDemoVersionForFormmasseGruppe(ref FormmasseGruppe formmasseGruppe)
        {
            if (!FullVersion && !DemoFormmasseGruppen.Contains(formmasseGruppe.TypeOfFormmasseGruppe))
            {
                formmasseGruppe = null;
            }
        }
    }
}

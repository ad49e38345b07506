using System;
using TaldeVan.Domain;
using TaldeVan.Shared.Logic.Tuples;

namespace TaldeVan.Shared.Logic
{
    /// <summary>
    /// Tolerance group of DIN ISO 20457 from the single ratings P1 (stiffness), P2 (processing
    /// shrinkage), P3 (shrinkage differences) and P4 (process). The standard's point table is not
    /// in the code; the plainest rule its names allow is used: each rating scores the place of the
    /// chosen option in its list, 1 for the first (finest), and the group number is the total of
    /// the four ("Gesamtpunktzahl"), TG9 at most. So the best choice everywhere gives TG4, and the
    /// three finer series (TG3 ... TG1) always exist. Rotational moulding has no further ratings
    /// and always gives the coarsest group.
    /// </summary>
    public static class DinIso20457
    {
        private const int GroebsteToleranzGruppe = 9;

        public static int? GetToleranzGruppe(ParamsPunktbewertung paramsPunktbewertung, out int? p1, out int? p2, out int? p3, out int? p4)
        {
            p1 = Punkte(paramsPunktbewertung.TypeOfFormstoffSteifigkeit);
            p2 = Punkte(paramsPunktbewertung.TypeOfVerarbeitungsSchwindung);
            p3 = Punkte(paramsPunktbewertung.TypeOfSchwindungsUnterschiede);
            p4 = Punkte(paramsPunktbewertung.TypeOfFertigungsverfahren);

            if (paramsPunktbewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen)
            {
                return GroebsteToleranzGruppe;
            }

            var gesamtpunktzahl = p1 + p2 + p3 + p4;
            return gesamtpunktzahl > GroebsteToleranzGruppe ? GroebsteToleranzGruppe : gesamtpunktzahl;
        }

        public static int? GetToleranzGruppe(FormmasseGruppe formmasseGruppe, out int? p1, out int? p2, out int? p3, out int? p4)
        {
            return GetToleranzGruppe(formmasseGruppe?.Punktbewertung() ?? new ParamsPunktbewertung(), out p1, out p2, out p3, out p4);
        }

        /// <summary>
        /// Place of the option in its list, from 1; null for no option.
        /// </summary>
        internal static int? Punkte(Enum option)
        {
            return option == null ? (int?)null : Convert.ToInt32(option) + 1;
        }
    }
}

using TaldeVan.Shared.Logic;
using TaldeVan.Shared.Logic.Tuples;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Point rating: the user picks one option for each of the four criteria.
    /// </summary>
    public class MethodePunktbewertung : ZuordnungsMethode
    {
        /// <summary>
        /// From the stiffest to the softest (E-modulus in MPa).
        /// </summary>
        public enum EFormstoffSteifigkeit
        {
            EModulGroesser1200,
            EModulGroesser30Bis1200,
            EModul3bis30,
            EModulKleiner3
        }

        /// <summary>
        /// From the smallest to the largest shrinkage, as the screens label them: "&lt; 0,5%",
        /// "0,5% ... 1%", "&gt; 1% ... 2%", "&gt; 2%" (the member names read the other way round).
        /// </summary>
        public enum EVerarbeitungsSchwindung
        {
            GroesserGleich05,
            WertZwischen05und1,
            WertZwischen1und2,
            KleinerGleich2
        }

        /// <summary>
        /// From the smallest to the largest geometry- and process-related shrinkage differences.
        /// </summary>
        public enum ESchwindungsUnterschiede
        {
            Ca10Prozent,
            Ca20Prozent,
            GroesserGleich30Prozent
        }

        public EFertigungsVerfahren? TypeOfFertigungsverfahren { get; set; }

        public EFormstoffSteifigkeit? TypeOfFormstoffSteifigkeit { get; set; }

        public EVerarbeitungsSchwindung? RangeOfVerarbeitungsSchwindung { get; set; }

        public ESchwindungsUnterschiede? TypeOfSchwindungsUnterschiede { get; set; }

        internal override int? GetToleranzGruppe(out int? p1, out int? p2, out int? p3, out int? p4)
        {
            return DinIso20457.GetToleranzGruppe(new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = TypeOfFertigungsverfahren,
                TypeOfFormstoffSteifigkeit = TypeOfFormstoffSteifigkeit,
                TypeOfVerarbeitungsSchwindung = RangeOfVerarbeitungsSchwindung,
                TypeOfSchwindungsUnterschiede = TypeOfSchwindungsUnterschiede
            }, out p1, out p2, out p3, out p4);
        }
    }
}

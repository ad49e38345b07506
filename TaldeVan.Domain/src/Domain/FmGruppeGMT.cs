/*
 * Turns the answers for glass-mat reinforced thermoplastics into point-rating options. The process
 * is passed on and the stiffness is fixed at above 1200 MPa. Two yes/no answers are mapped through
 * the base-class helpers Schwindung and Unterschiede.
 */
using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Glass-mat reinforced thermoplastics: stiff (E &gt; 1200 MPa); process from the answers.
    /// </summary>
    public class FmGruppeGMT : FormmasseGruppe
    {
        public ZuordnungsMethode.EFertigungsVerfahren? FertigungsVerfahren { get; set; }

        /// <summary>
        /// True (the anisotropy can be compensated) gives the first shrinkage-differences level,
        /// false gives the second, and null leaves it null.
        /// </summary>
        public bool? SchwindungsAnisotropieKannKompensiertWerden { get; set; }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent { get; set; }

        internal override ParamsPunktbewertung Punktbewertung()
        {
            return new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = FertigungsVerfahren,
                TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModulGroesser1200,
                TypeOfVerarbeitungsSchwindung = Schwindung(VerarbeitungsSchwindungKleiner0Komma5Prozent),
                TypeOfSchwindungsUnterschiede = Unterschiede(SchwindungsAnisotropieKannKompensiertWerden)
            };
        }
    }
}

/*
 * Turns the answers for amorphous thermoplastics into point-rating options. The process is passed
 * on as answered and the stiffness is fixed at above 1200 MPa. A single shrinkage-range answer
 * yields both the shrinkage and the shrinkage-differences option.
 */
using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Amorphous thermoplastics: stiff (E &gt; 1200 MPa); process, shrinkage and shrinkage
    /// differences from the answers.
    /// </summary>
    public class FmGruppeAmorpheThermoplaste : FormmasseGruppe
    {
        public ZuordnungsMethode.EFertigungsVerfahren? FertigungsVerfahren { get; set; }

        public ESchwindungsAnisotropieGruppe? SchwindungsAnisotropieGruppe { get; set; }

        public ESchwindungsAnisotropieBereich? SchwindungsAnisotropieBereich { get; set; }

        internal override ParamsPunktbewertung Punktbewertung()
        {
            // One answer drives two criteria. VSchwindungKleiner0Komma5Prozent gives the first
            // shrinkage level and any other range the second. Only the range with differences
            // above 10 % gives the second differences level; the other three ranges give the
            // first. Null leaves both criteria null.
            var bereich = SchwindungsAnisotropieBereich;
            return new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = FertigungsVerfahren,
                TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModulGroesser1200,
                TypeOfVerarbeitungsSchwindung = Schwindung(bereich == null ? (bool?)null : bereich == ESchwindungsAnisotropieBereich.VSchwindungKleiner0Komma5Prozent),
                TypeOfSchwindungsUnterschiede = Unterschiede(bereich == null ? (bool?)null : bereich != ESchwindungsAnisotropieBereich.VSchwindungGroesser0Komma5ProzentMitUnterschiedenGroesser10Prozent)
            };
        }
    }
}

/*
 * Turns the two yes/no answers for liquid-crystal polymers into point-rating options. The process
 * and the stiffness are fixed, since the group asks neither.
 */
using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Liquid-crystal polymers: stiff (E &gt; 1200 MPa), injection moulded (the group asks no
    /// process).
    /// </summary>
    public class FmGruppeLCP : FormmasseGruppe
    {
        public bool? SchwindungsAnisotropieKannKompensiertWerden { get; set; }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent { get; set; }

        internal override ParamsPunktbewertung Punktbewertung()
        {
            // A missing answer leaves its criterion null. For shrinkage, true gives
            // GroesserGleich05 and false gives WertZwischen05und1. For differences, true gives
            // Ca10Prozent and false gives Ca20Prozent.
            return new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = ZuordnungsMethode.EFertigungsVerfahren.Spritzgießen,
                TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModulGroesser1200,
                TypeOfVerarbeitungsSchwindung = Schwindung(VerarbeitungsSchwindungKleiner0Komma5Prozent),
                TypeOfSchwindungsUnterschiede = Unterschiede(SchwindungsAnisotropieKannKompensiertWerden)
            };
        }
    }
}

using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Thermosets: stiff (E &gt; 1200 MPa); process from the answers. Shrinkage differences are
    /// asked for shrinkage above 0.5 % only; below it they are the first level.
    /// </summary>
    public class FmGruppeDuroplaste : FormmasseGruppe
    {
        public ZuordnungsMethode.EFertigungsVerfahren? FertigungsVerfahren { get; set; }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent { get; set; }

        public EDuroplasteSchwindungUnterschiede? SchwindungsUnterschiedeBeGroesser0Komma5Prozent { get; set; }

        internal override ParamsPunktbewertung Punktbewertung()
        {
            var unterschiede = VerarbeitungsSchwindungKleiner0Komma5Prozent == true
                ? ESchwindungsUnterschiede.Ca10Prozent
                : (ESchwindungsUnterschiede?)SchwindungsUnterschiedeBeGroesser0Komma5Prozent;

            return new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = FertigungsVerfahren,
                TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModulGroesser1200,
                TypeOfVerarbeitungsSchwindung = Schwindung(VerarbeitungsSchwindungKleiner0Komma5Prozent),
                TypeOfSchwindungsUnterschiede = unterschiede
            };
        }
    }
}

using TaldeVan.Domain;

namespace TaldeVan.Shared.Logic.Tuples
{
    /// <summary>
    /// The four point-rating options, as the rating screen hands them on.
    /// </summary>
    public class ParamsPunktbewertung
    {
        public ZuordnungsMethode.EFertigungsVerfahren? TypeOfFertigungsverfahren { get; set; }

        public MethodePunktbewertung.EFormstoffSteifigkeit? TypeOfFormstoffSteifigkeit { get; set; }

        public MethodePunktbewertung.EVerarbeitungsSchwindung? TypeOfVerarbeitungsSchwindung { get; set; }

        public MethodePunktbewertung.ESchwindungsUnterschiede? TypeOfSchwindungsUnterschiede { get; set; }
    }
}

/*
 * Holds one row of display values: process, stiffness, shrinkage and tolerance-group inputs as
 * text, plus the possible deviation (nullable) and tolerance series.
 */
using Telvibex.MVVM;

namespace TaldeVan.Ui.ItemViewModels
{
    public class ItemFunktionsabmaszPossibilityViewModel : BaseViewmodel
    {
        public string FertigungsVerfahren { get; set; } 

        public string FormstoffSteifigkeit { get; set; }

        public string VerarbeitungsSchwindung { get; set; }
        
        public string SchwindungsUnterschiede { get; set; }

        public string ToleranzGruppe { get; set; }

        public double? MoeglichesAbmasz { get; set; }

        public string Toleranzreihe { get; set; }
    }
}

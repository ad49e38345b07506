using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Soft-elastic thermoplastics and TPE, injection moulded (the group asks no process). The
    /// hardness stands for the stiffness; shrinkage of 1.5 % or more for "&gt; 1% ... 2%", less for
    /// "0,5% ... 1%".
    /// </summary>
    public class FmGruppeWeichelastischeTpUndTpe : FormmasseGruppe
    {
        public EHaerte? Haerte { get; set; }

        public bool IsSchwindungsanisotropieNennenswert { get; set; }

        public bool? IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent { get; set; }

        internal override ParamsPunktbewertung Punktbewertung()
        {
            return new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = ZuordnungsMethode.EFertigungsVerfahren.Spritzgießen,
                TypeOfFormstoffSteifigkeit = Haerte == null ? (EFormstoffSteifigkeit?)null : (EFormstoffSteifigkeit)((int)Haerte + 1),
                TypeOfVerarbeitungsSchwindung = IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent == null ? (EVerarbeitungsSchwindung?)null
                    : IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.Value ? EVerarbeitungsSchwindung.WertZwischen1und2 : EVerarbeitungsSchwindung.WertZwischen05und1,
                TypeOfSchwindungsUnterschiede = Unterschiede(!IsSchwindungsanisotropieNennenswert)
            };
        }
    }
}

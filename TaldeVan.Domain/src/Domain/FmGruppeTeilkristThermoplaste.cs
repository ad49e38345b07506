using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Semi-crystalline thermoplastics, injection moulded (the group asks no process).
    /// </summary>
    public class FmGruppeTeilkristThermoplaste : FormmasseGruppe
    {
        public bool? IsEModulGroesserGleich1200 { get; set; }

        public bool? FormmasseMitFuellUndVerstaerkungsStoffe { get; set; }

        public bool? MaxVerarbeitungsSchwindungGroesser0Komma5 { get; set; }

        public EVerarbSchwindingOhneFuellUndVerstStoffe? VerarbeitungsSchindungOhneFuellUndVerstStoffe { get; set; }

        public bool IsSchwindungsanisotropieNichtNennenswert { get; set; }

        public bool? IsSchwindungsUnterschiedeGroesser10Prozent { get; set; }

        /// <summary>
        /// Filled: shrinkage up to or above 0.5 %. Unfilled: the shrinkage range from the second
        /// level on. Shrinkage differences are asked, as on the screen, for unfilled materials and
        /// for filled ones above 0.5 %; otherwise, or when the anisotropy is not worth
        /// mentioning, they are the first level.
        /// </summary>
        internal override ParamsPunktbewertung Punktbewertung()
        {
            EVerarbeitungsSchwindung? schwindung = null;
            if (FormmasseMitFuellUndVerstaerkungsStoffe == true)
            {
                schwindung = Schwindung(!MaxVerarbeitungsSchwindungGroesser0Komma5);
            }
            else if (FormmasseMitFuellUndVerstaerkungsStoffe == false && VerarbeitungsSchindungOhneFuellUndVerstStoffe != null)
            {
                schwindung = (EVerarbeitungsSchwindung)((int)VerarbeitungsSchindungOhneFuellUndVerstStoffe + 1);
            }

            bool? unterschiedeGering = true;
            var unterschiedeGefragt = FormmasseMitFuellUndVerstaerkungsStoffe == false || MaxVerarbeitungsSchwindungGroesser0Komma5 == true;
            if (unterschiedeGefragt && !IsSchwindungsanisotropieNichtNennenswert)
            {
                unterschiedeGering = !IsSchwindungsUnterschiedeGroesser10Prozent;
            }

            return new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = ZuordnungsMethode.EFertigungsVerfahren.Spritzgießen,
                TypeOfFormstoffSteifigkeit = IsEModulGroesserGleich1200 == null ? (EFormstoffSteifigkeit?)null
                    : IsEModulGroesserGleich1200.Value ? EFormstoffSteifigkeit.EModulGroesser1200 : EFormstoffSteifigkeit.EModulGroesser30Bis1200,
                TypeOfVerarbeitungsSchwindung = schwindung,
                TypeOfSchwindungsUnterschiede = Unterschiede(unterschiedeGering)
            };
        }
    }
}

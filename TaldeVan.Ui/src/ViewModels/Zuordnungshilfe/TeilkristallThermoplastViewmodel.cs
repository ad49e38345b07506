/*
 * Binds the assistant inputs of the FmGruppeTeilkristThermoplaste group to the project's formmasse
 * group. CanVisibleInputsSchwindungsUnterschiede is derived from the filler answer and from
 * MaxVerarbeitungsSchwindungGroesser0Komma5. The setters of both of those refresh the derived
 * value. Setting the maximum value to false also clears
 * IsSchwindungsUnterschiedeGroesser10Prozent.
 */
using TaldeVan.Domain;
using static TaldeVan.Domain.ZuordnungsMethode;
using System.Windows;
using static TaldeVan.Domain.FormmasseGruppe;

namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public class TeilkristallThermoplastViewmodel : BaseViewmodelFormmasseGruppen
    {
        public bool CanVisibleInputsSchwindungsUnterschiede
        {
            get
            {
                // A null filler answer gives false, and false gives true. True gives true only
                // when a group exists and MaxVerarbeitungsSchwindungGroesser0Komma5 is true. So
                // with the filler answer true and that value null or false, the inputs stay
                // hidden.
                if (IsMitFuellUndVerstaerkungsStoffe == null)
                    return false;

                if (IsMitFuellUndVerstaerkungsStoffe.Value == false)
                    return true;

                return _formMasseGruppe != null && (CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5 != null && CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5.Value);
            }
        }

        public bool? IsEModulGroesserGleich1200
        {
            // Requires a non-null group to be an FmGruppeTeilkristThermoplaste, because the
            // as-cast otherwise yields null.
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsEModulGroesserGleich1200;
            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsEModulGroesserGleich1200 = value;

                NotifyPropertyChanged(m => IsEModulGroesserGleich1200);
            }
        }

        public bool? IsMaxVerarbeitungsSchwindungGroesser0Komma5
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5;
            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5 = value;

                NotifyPropertyChanged(m => IsMaxVerarbeitungsSchwindungGroesser0Komma5);
                NotifyPropertyChanged(m => CanVisibleInputsSchwindungsUnterschiede);
                // Only an explicit false clears the dependent answer; true and null leave it
                // unchanged, because a null bool? does not equal false.
                if (value == false)
                    IsSchwindungsUnterschiedeGroesser10Prozent = null;
            }
        }

        public bool? IsMitFuellUndVerstaerkungsStoffe
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().FormmasseMitFuellUndVerstaerkungsStoffe;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().FormmasseMitFuellUndVerstaerkungsStoffe = value;

                // Both notifications are raised even without a group, so
                // CanVisibleInputsSchwindungsUnterschiede is reevaluated either way.
                NotifyPropertyChanged(m => IsMitFuellUndVerstaerkungsStoffe);
                NotifyPropertyChanged(m => CanVisibleInputsSchwindungsUnterschiede);
            }
        }

        public bool IsSchwindungsanisotropieNichtNennenswert
        {
            // Not nullable; reads as false when there is no group.
            get => _formMasseGruppe != null && CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsanisotropieNichtNennenswert;
            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsanisotropieNichtNennenswert = value;
                NotifyPropertyChanged(m => IsSchwindungsanisotropieNichtNennenswert);
            }
        }

        public bool? IsSchwindungsUnterschiedeGroesser10Prozent
        {
            // Returns false rather than null without a group, unlike the other nullable properties
            // here.
            get => _formMasseGruppe == null ? false : CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsUnterschiedeGroesser10Prozent;
            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsUnterschiedeGroesser10Prozent = value;
                NotifyPropertyChanged(m => IsSchwindungsUnterschiedeGroesser10Prozent);
            }
        }

        public EVerarbSchwindingOhneFuellUndVerstStoffe? VerarbeitungsSchwindungOhneFuellUndVerstStoffe
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().VerarbeitungsSchindungOhneFuellUndVerstStoffe;
            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().VerarbeitungsSchindungOhneFuellUndVerstStoffe = value;
                NotifyPropertyChanged(m => VerarbeitungsSchwindungOhneFuellUndVerstStoffe);
            }
        }
    }
}

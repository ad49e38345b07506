/*
 * Binds the assistant inputs of the FmGruppeAmorpheThermoplaste group to the project's formmasse
 * group. Without a group, each getter falls back to null or Collapsed and each setter stores
 * nothing. Choosing a SchwindungsAnisotropieGruppe clears SchwindungsAnisotropieBereich and
 * refreshes the two visibility properties that depend on the group. Property change events from
 * other senders are raised again by this instance.
 */
using TaldeVan.Domain;
using static TaldeVan.Domain.ZuordnungsMethode;
using System.Windows;
using static TaldeVan.Domain.FormmasseGruppe;

namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public class AmorpheThermoplastViewmodel : BaseViewmodelFormmasseGruppen
    {
        public AmorpheThermoplastViewmodel()
        {
            PropertyChanged += AmorpheThermoplastViewmodel_PropertyChanged;
        }

        private void AmorpheThermoplastViewmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Events raised with this instance as sender are ignored, which keeps the re-raise
            // below from looping as long as it arrives with this as sender. Events from any other
            // sender are passed on under the same property name.
            if (sender == this)
                return;

            NotifyPropertyChanged(this, e.PropertyName);
        }

        public EFertigungsVerfahren? FertigungsVerfahren
        {
            // Requires a non-null group to be an FmGruppeAmorpheThermoplaste, because the as-cast
            // in CastFormmasseGruppe yields null for other types.
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>().FertigungsVerfahren;
            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>().FertigungsVerfahren = value;
                NotifyPropertyChanged(m => FertigungsVerfahren);
            }
        }

        public Visibility InputVisibilityMitSchwindungsAnisotropie
        {
            get
            {
                if (_formMasseGruppe == null)
                    return Visibility.Collapsed;

                var castedFormMasseGruppe = CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>();

                // Visible only when the group is BeiUnidirepTemp; null and every other value
                // collapse the inputs.
                return castedFormMasseGruppe.SchwindungsAnisotropieGruppe == null ||
                    castedFormMasseGruppe.SchwindungsAnisotropieGruppe != ESchwindungsAnisotropieGruppe.BeiUnidirepTemp
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }
        }

        public Visibility InputVisibilityOhneSchwindungsAnisotropie
        {
            get
            {
                if (_formMasseGruppe == null)
                    return Visibility.Collapsed;

                var castedFormMasseGruppe = CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>();

                // Same rule as above, but for OhneSchwindungsAnisotropie.
                return castedFormMasseGruppe.SchwindungsAnisotropieGruppe == null ||
                       castedFormMasseGruppe.SchwindungsAnisotropieGruppe !=
                       ESchwindungsAnisotropieGruppe.OhneSchwindungsAnisotropie
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }
        }

        public ESchwindungsAnisotropieBereich? SchwindungsAnisotropieBereich
        {
            get => _formMasseGruppe == null
                ? null
                : CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>().SchwindungsAnisotropieBereich;

            set
            {
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>().SchwindungsAnisotropieBereich = value;
                NotifyPropertyChanged(m => SchwindungsAnisotropieBereich);
            }
        }

        public ESchwindungsAnisotropieGruppe? SchwindungsAnisotropieGruppe
        {
            get =>
                _formMasseGruppe == null
                    ? null
                    : CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>().SchwindungsAnisotropieGruppe;
            set
            {
                if (_formMasseGruppe != null)
                {
                    CastFormmasseGruppe<FmGruppeAmorpheThermoplaste>().SchwindungsAnisotropieGruppe = value;
                    // The range is cleared after the new group is stored, so a range picked for
                    // the previous group does not remain. The clear goes through the property so
                    // that its own notification is raised.
                    SchwindungsAnisotropieBereich = null;
                    NotifyPropertyChanged(m => InputVisibilityOhneSchwindungsAnisotropie);
                    NotifyPropertyChanged(m => InputVisibilityMitSchwindungsAnisotropie);
                }
                // Raised even when there is no group and nothing was stored.
                NotifyPropertyChanged(m => SchwindungsAnisotropieGruppe);
            }
        }
    }
}

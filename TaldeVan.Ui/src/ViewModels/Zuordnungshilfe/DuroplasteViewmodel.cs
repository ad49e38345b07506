/*
 * Binds the assistant inputs of the FmGruppeDuroplaste group to the project's formmasse group.
 * Without a group, every getter returns null and nothing is stored.
 */
using TaldeVan.Domain;
using static TaldeVan.Domain.ZuordnungsMethode;
using static TaldeVan.Domain.FormmasseGruppe;

namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public class DuroplasteViewmodel : BaseViewmodelFormmasseGruppen
    {

        public EFertigungsVerfahren? FertigungsVerfahren
        {
            // Requires a non-null group to be an FmGruppeDuroplaste, because the as-cast otherwise
            // yields null.
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeDuroplaste>().FertigungsVerfahren;
            set
            {
                // Unlike the two properties below, this setter returns without raising a change
                // notification when there is no group.
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeDuroplaste>().FertigungsVerfahren = value;
                NotifyPropertyChanged(m => FertigungsVerfahren);
            }
        }

        public EDuroplasteSchwindungUnterschiede? SchwindungsUnterschied
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeDuroplaste>().SchwindungsUnterschiedeBeGroesser0Komma5Prozent;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeDuroplaste>().SchwindungsUnterschiedeBeGroesser0Komma5Prozent = value;

                // The notification is raised even when no group exists, so the bound control
                // rereads null.
                NotifyPropertyChanged(m => SchwindungsUnterschied);
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeDuroplaste>().VerarbeitungsSchwindungKleiner0Komma5Prozent;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeDuroplaste>().VerarbeitungsSchwindungKleiner0Komma5Prozent = value;

                NotifyPropertyChanged(m => VerarbeitungsSchwindungKleiner0Komma5Prozent);
            }
        }
    }
}

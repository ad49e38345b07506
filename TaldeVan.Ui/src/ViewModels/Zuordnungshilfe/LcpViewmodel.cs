/*
 * Binds the assistant inputs of the FmGruppeLCP group to the project's formmasse group. Without a
 * group, both getters return null and nothing is stored.
 */
using TaldeVan.Domain;
using static TaldeVan.Domain.ZuordnungsMethode;

namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public class LcpViewmodel : BaseViewmodelFormmasseGruppen
    {
        public bool? SchwindungsAnisotropieKannKompensiertWerden
        {
            // Requires a non-null group to be an FmGruppeLCP, because the as-cast otherwise yields
            // null.
            get =>
                _formMasseGruppe == null
                    ? null
                    : CastFormmasseGruppe<FmGruppeLCP>().SchwindungsAnisotropieKannKompensiertWerden;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeLCP>().SchwindungsAnisotropieKannKompensiertWerden = value;

                // Raised even when no group exists, so the bound control rereads null.
                NotifyPropertyChanged(m => SchwindungsAnisotropieKannKompensiertWerden);
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeLCP>().VerarbeitungsSchwindungKleiner0Komma5Prozent;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeLCP>().VerarbeitungsSchwindungKleiner0Komma5Prozent = value;

                NotifyPropertyChanged(m => VerarbeitungsSchwindungKleiner0Komma5Prozent);
            }
        }
    }
}

/*
 * Binds the assistant inputs of the FmGruppeGMT group to the project's formmasse group. Without a
 * group, every getter returns null and nothing is stored.
 */
using TaldeVan.Domain;
using static TaldeVan.Domain.ZuordnungsMethode;

namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public class GmtViewmodel : BaseViewmodelFormmasseGruppen
    {
        public EFertigungsVerfahren? FertigungsVerfahren
        {
            // Requires a non-null group to be an FmGruppeGMT, because the as-cast otherwise yields
            // null.
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeGMT>().FertigungsVerfahren;
            set
            {
                // Unlike the two properties below, this setter returns without raising a change
                // notification when there is no group.
                if (_formMasseGruppe == null)
                    return;

                CastFormmasseGruppe<FmGruppeGMT>().FertigungsVerfahren = value;
                NotifyPropertyChanged(m => FertigungsVerfahren);
            }
        }

        public bool? SchwindungsAnisotropieKannKompensiertWerden
        {
            get =>
                _formMasseGruppe == null
                    ? null
                    : CastFormmasseGruppe<FmGruppeGMT>().SchwindungsAnisotropieKannKompensiertWerden;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeGMT>().SchwindungsAnisotropieKannKompensiertWerden = value;

                // Raised even when no group exists, so the bound control rereads null.
                NotifyPropertyChanged(m => SchwindungsAnisotropieKannKompensiertWerden);
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get => _formMasseGruppe == null ? null : CastFormmasseGruppe<FmGruppeGMT>().VerarbeitungsSchwindungKleiner0Komma5Prozent;
            set
            {
                if (_formMasseGruppe != null)
                    CastFormmasseGruppe<FmGruppeGMT>().VerarbeitungsSchwindungKleiner0Komma5Prozent = value;

                NotifyPropertyChanged(m => VerarbeitungsSchwindungKleiner0Komma5Prozent);
            }
        }
    }
}

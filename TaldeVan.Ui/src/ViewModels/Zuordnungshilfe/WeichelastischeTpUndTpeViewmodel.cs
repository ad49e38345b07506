/*
 * Reads and writes three answers of an FmGruppeWeichelastischeTpUndTpe for the view, casting the
 * inherited _formMasseGruppe on every access. While no group is loaded, the getters fall back to
 * null or false and the setters store nothing.
 */
using TaldeVan.Domain;
using static TaldeVan.Domain.FormmasseGruppe;
using System.Linq.Expressions;
namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public class WeichelastischeTpUndTpeViewmodel : BaseViewmodelFormmasseGruppen
    {

        /// <summary>
        /// A null Haerte covers both a missing group and a group that has no hardness chosen, so
        /// bindings see the same value in both cases.
        /// </summary>
        public EHaerte? Haerte
        {
            get
            {
                if (_formMasseGruppe is null)
                    return null;
                return CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().Haerte;
            }
            set
            {
                if (_formMasseGruppe is not null) 
                {
                    CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().Haerte = value;
                }
                // This is raised even without a group, so bindings re-read the getter and get null
                // back.
                NotifyPropertyChanged(m => Haerte);
            }

        }

        public bool IsSchwindungsanisotropieNennenswert
        {
            get
            {
                if (_formMasseGruppe is null)
                {
                    return false;
                }
                return  CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsSchwindungsanisotropieNennenswert;
            }
            set
            {
                if (_formMasseGruppe is not null) 
                {
                    CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsSchwindungsanisotropieNennenswert = value;
                    // Unlike the other two setters, this one announces the change only when a
                    // group exists.
                    NotifyPropertyChanged(m => IsSchwindungsanisotropieNennenswert);
                }
            }

        }

        public bool? IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent
        {
            get
            {
                if (_formMasseGruppe is null)
                    return null;
                return CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent;
            }
            set
            {
                if (_formMasseGruppe is not null) 
                {
                    CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = value;
                }
                NotifyPropertyChanged(m => IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent);
            }

        }
    }
}

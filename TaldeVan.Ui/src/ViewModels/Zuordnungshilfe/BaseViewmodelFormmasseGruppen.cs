/*
 * Gives the formmasse group view models the project's formmasse group and assignment method. Both
 * are captured once from the shared project view model when each instance is created.
 */
using TaldeVan.Domain;
using TaldeVan.Ui.ViewModels.Tabs;

namespace TaldeVan.Ui.ViewModels.Zuordnungshilfe
{
    public abstract class BaseViewmodelFormmasseGruppen : Telvibex.MVVM.BaseViewmodel
    {
        protected DmProject _project = TaldeVanProjectViewModel.Instance.DomainProject;
        protected FormmasseGruppe _formMasseGruppe;
        protected MethodeZuordnungsHilfen _methodeZuordnungsHilfe;

        public BaseViewmodelFormmasseGruppen()
        {
            try
            {
                // Any exception leaves both fields null, and a method that is not
                // MethodeZuordnungsHilfen also yields null.
                _methodeZuordnungsHilfe = _project.ZuordnungsMethode as MethodeZuordnungsHilfen;
                _formMasseGruppe = _project.FormMasseGruppe;
            }
            catch 
            {
            }

        }

        protected T CastFormmasseGruppe<T>() where T : class => _formMasseGruppe as T;
    }
}

using System.Windows.Controls;
using TaldeVan.Ui.ViewModels.Extras;

namespace TaldeVan.Ui.Views.Extras
{
    /// <summary>
    /// The search for the processes, materials and series that reach a required function
    /// deviation or tolerance diameter; the view keeps its own FunktionsAbmaszViewModel.
    /// </summary>
    public partial class FunktionsAbmaszView : UserControl
    {
        public FunktionsAbmaszView()
        {
            InitializeComponent();
            DataContext = new FunktionsAbmaszViewModel();
        }
    }
}

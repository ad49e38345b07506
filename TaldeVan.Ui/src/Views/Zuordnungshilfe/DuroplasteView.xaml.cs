using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Zuordnungshilfe
{
    /// <summary>
    /// The questions of the assignment aid for thermosets.
    /// </summary>
    public partial class DuroplasteView : UserControl
    {
        public DuroplasteView()
        {
            InitializeComponent();
        }
    }
}

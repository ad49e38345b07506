using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Zuordnungshilfe
{
    /// <summary>
    /// The questions of the assignment aid for amorphous thermoplastics.
    /// </summary>
    public partial class AmorpheThermoplasteView : UserControl
    {
        public AmorpheThermoplasteView()
        {
            InitializeComponent();
        }
    }
}

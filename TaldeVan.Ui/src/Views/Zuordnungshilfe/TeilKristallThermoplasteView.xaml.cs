using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Zuordnungshilfe
{
    /// <summary>
    /// The questions of the assignment aid for semi-crystalline thermoplastics.
    /// </summary>
    public partial class TeilKristallThermoplasteView : UserControl
    {
        public TeilKristallThermoplasteView()
        {
            InitializeComponent();
        }
    }
}

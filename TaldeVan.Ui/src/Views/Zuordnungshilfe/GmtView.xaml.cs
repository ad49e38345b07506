using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Zuordnungshilfe
{
    /// <summary>
    /// The questions of the assignment aid for glass-mat reinforced thermoplastics.
    /// </summary>
    public partial class GmtView : UserControl
    {
        public GmtView()
        {
            InitializeComponent();
        }
    }
}

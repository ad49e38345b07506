using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Zuordnungshilfe
{
    /// <summary>
    /// The questions of the assignment aid for soft-elastic thermoplastics and TPE.
    /// </summary>
    public partial class WeichelastischeTpUndTpeView : UserControl
    {
        public WeichelastischeTpUndTpeView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Zuordnungshilfe
{
    /// <summary>
    /// The questions of the assignment aid for liquid-crystal polymers.
    /// </summary>
    public partial class LcpView : UserControl
    {
        public LcpView()
        {
            InitializeComponent();
        }
    }
}

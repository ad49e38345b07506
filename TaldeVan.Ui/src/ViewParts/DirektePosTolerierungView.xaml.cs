using System.Windows.Controls;

namespace TaldeVan.Ui.ViewParts
{
    /// <summary>
    /// The distance sizes of direct positional tolerancing; its DataContext is the project view
    /// model.
    /// </summary>
    public partial class DirektePosTolerierungView : UserControl
    {
        public DirektePosTolerierungView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace TaldeVan.Shared.Ui.Views
{
    /// <summary>
    /// The moulding material group of a BewertungsMethodeEditViewModel.
    /// </summary>
    public partial class MethodeZuordnungshilfeView : UserControl
    {
        public MethodeZuordnungshilfeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether the tolerance group is shown after the group.
        /// </summary>
        public bool HaveToShowTheResult
        {
            get { return PanelResult.Visibility == Visibility.Visible; }
            set { PanelResult.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Whether the group, its button and the result stand below or beside each other.
        /// </summary>
        public Orientation Orientation
        {
            get { return PanelMethode.Orientation; }
            set { PanelMethode.Orientation = value; }
        }
    }
}

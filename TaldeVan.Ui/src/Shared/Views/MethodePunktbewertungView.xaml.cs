using System.Windows;
using System.Windows.Controls;

namespace TaldeVan.Shared.Ui.Views
{
    /// <summary>
    /// The four point-rating options of a BewertungsMethodeEditViewModel.
    /// </summary>
    public partial class MethodePunktbewertungView : UserControl
    {
        public MethodePunktbewertungView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether the tolerance group is shown below the options.
        /// </summary>
        public bool HaveToShowTheResult
        {
            get { return PanelResult.Visibility == Visibility.Visible; }
            set { PanelResult.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}

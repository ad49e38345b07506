using System.Windows;

namespace TaldeVan.Ui.Views.Extras
{
    /// <summary>
    /// The decisions on the achievable tolerance series; GuiManagerDinIso shows and hides it.
    /// </summary>
    public partial class RealisierbareTolReiheWindow : Window
    {
        public RealisierbareTolReiheWindow()
        {
            InitializeComponent();
        }
    }
}

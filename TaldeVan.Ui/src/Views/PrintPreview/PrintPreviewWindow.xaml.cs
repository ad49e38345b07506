using System.Windows;

namespace TaldeVan.Ui.Views.PrintPreview
{
    /// <summary>
    /// The project report of a PrintPreviewViewModel, printed through its CmdPrint.
    /// </summary>
    public partial class PrintPreviewWindow : Window
    {
        public PrintPreviewWindow()
        {
            InitializeComponent();
        }
    }
}

/*
 * Sets the shared VerarbSchwindungsWerteViewModel instance as data context after loading the XAML;
 * an exception while fetching it is swallowed and leaves the tab without a data context.
 */
using TaldeVan.Ui.ViewModels.Tabs;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Tabs
{
    /// <summary>
    /// Interaktionslogik für VerarbSchwindungsWerteView.xaml
    /// </summary>
    public partial class VerarbSchwindungsWerteView : UserControl
    {
        public VerarbSchwindungsWerteView()
        {
            this.InitializeComponent();

            try
            {
                this.DataContext = VerarbSchwindungsWerteViewModel.Instance;
            }
            catch (Exception)
            {
            }
        }
    }
}

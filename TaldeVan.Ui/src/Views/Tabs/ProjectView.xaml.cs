/*
 * Sets the shared project view model as this tab's data context after loading the XAML; if
 * fetching that instance throws, the exception is swallowed and the tab has no data context.
 */
using TaldeVan.Ui.ViewModels.Tabs;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaldeVan.Ui.Views.Tabs
{
    /// <summary>
    /// Interaktionslogik für ProjectView.xaml
    /// </summary>
    public partial class ProjectView : UserControl
    {
        public ProjectView()
        {
            this.InitializeComponent();

            try
            {
                this.DataContext = TaldeVanProjectViewModel.Instance;
            }
            catch (Exception)
            {
            }
        }
    }
}

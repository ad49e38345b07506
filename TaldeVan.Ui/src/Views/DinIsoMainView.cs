/*
 * Code-behind for the project view, bound to the shared main view model. Its commands pass load,
 * new, save and save-as to the ProjectManagementViewTol panel. The OnXxxClick handlers take file
 * paths or project base data from the routed event's OriginalSource, call the project view model,
 * and keep GuiManagerDinIso.Instance.ProjectFilePath up to date, which the Save As command depends
 * on. The constructor subscribes to license and zoom events: a checked license initialises the
 * project view model with the software name, and a zoom change sets the main view model's scale.
 */
using Telvibex.Common.Wpf.Applications.Provider;
using TaldeVan.DataService.Net48;
using TaldeVan.Domain;
using TaldeVan.Ui.ViewModels;
using TaldeVan.Ui.ViewModels.Extras;
using TaldeVan.Ui.ViewModels.Tabs;
using TaldeVan.Ui.Views.Extras;
using System.Reflection;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using Telvibex.Common.Wpf.Applications.Views;
using Telvibex.ProducerProducts.Wpf.Views;
using Telvibex.Common.Wpf.Applications.DataExchange;
using TaldeVan.Shared.Ui;

namespace TaldeVan.Ui.Views
{
    public partial class DinIsoMainView : UserControlBase
    {
        #region fields

        /// <summary>
        /// Each command field is filled the first time its property is read and cached after that.
        /// </summary>
        private ICommand _cmdLoadProject;

        private ICommand _cmdNewProject;

        private ICommand _cmdPrintPreview;

        private ICommand _cmdSaveProject;

        private ICommand _cmdSaveProjectAs;

        #endregion


        #region constructors

        public DinIsoMainView()
        {
            InitializeComponent();
            _eventAggregator.GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);
            // Subscribes only if GetEvent returns an event.
            _eventAggregator.GetEvent<ZoomChangedEvent>()?.Subscribe(OnZoomChangedEvent);

            DataContext = TaldeVanMainViewModel.Instance;
        }

        private void OnZoomChangedEvent(PayloadZoomChanged obj)
        {
            // The percentage is copied to Scale unchanged, so a 150% zoom sets Scale to 150.
            TaldeVanMainViewModel.Instance.Scale = obj.ZoomInPercent;
        }

        #endregion


        #region properties

        public ICommand CmdLoadProject => _cmdLoadProject ?? (_cmdLoadProject = new RelayCommand(CmdLoadProject_Execute));

        public ICommand CmdNewProject => _cmdNewProject ?? (_cmdNewProject = new RelayCommand(CmdNewProject_Execute));

        public ICommand CmdPrintPreview => _cmdPrintPreview ?? (_cmdPrintPreview = new RelayCommand(CmdPrintPreview_Execute));

        /// <summary>
        /// Save is enabled only while the current project has a non-empty name. Save As is enabled
        /// only while a project file path is known.
        /// </summary>
        public ICommand CmdSaveProject
            => _cmdSaveProject ?? (_cmdSaveProject = new RelayCommand(CmdSaveProject_Execute, CmdSaveProject_CanExecute));

        public ICommand CmdSaveProjectAs
            => _cmdSaveProjectAs ?? (_cmdSaveProjectAs = new RelayCommand(CmdSaveProjectAs_Execute, CmdSaveProjectAs_CanExecute));

        #endregion


        #region methods

        #region Commands

        private void CmdLoadProject_Execute(object obj)
        {
            ProjectManagementViewTol.LoadProject();
        }

        private bool CmdNewProject_CanExecute(object obj)
        {
            return true;
        }

        private void CmdNewProject_Execute(object obj)
        {
            ProjectManagementViewTol.NewProject();
        }

        private void CmdPrintPreview_Execute(object obj)
        {
            TaldeVanProjectViewModel.Instance.PrintPreview();
        }

        private bool CmdSaveProject_CanExecute(object obj)
        {
            // False when no project is loaded or its name is null or empty.
            return !string.IsNullOrEmpty(TaldeVanProjectViewModel.Instance.DomainProject?.Name);
        }

        private void CmdSaveProject_Execute(object obj)
        {
            ProjectManagementViewTol.SaveProject();
        }

        private bool CmdSaveProjectAs_CanExecute(object obj)
        {
            // The path is set by a successful load and by save-as, and cleared by a new project,
            // so Save As is disabled for a new project that has never been saved.
            return !string.IsNullOrEmpty(GuiManagerDinIso.Instance.ProjectFilePath);
        }

        private void CmdSaveProjectAs_Execute(object obj)
        {
            ProjectManagementViewTol.SaveAsProject();
        }

        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            TaldeVanProjectViewModel.Instance.Init(payload.SoftwareName);
        }

        private void ProjectManagementView_OnLoadProjectClick(object sender, RoutedEventArgs e)
        {
            // Null when the event args are null or the source is not a string. LoadTheProject then
            // receives null.
            string filePath = e?.OriginalSource as string;

            DmProject dmProject = TaldeVanProjectViewModel.Instance.LoadTheProject(filePath, out string dataVersion);
            // A null project means the load failed, so the path, the panel and the tabs stay as
            // they were.
            if (dmProject == null)
                return;
            // The path is recorded only after the load succeeded.
            GuiManagerDinIso.Instance.ProjectFilePath = filePath;
            ProjectManagementViewTol.UpdateData(dmProject.Name, dmProject.Bearbeiter, dmProject.Beschreibung, filePath, dmProject.LetzteBearbeitung, dataVersion);

            // Selects the editing tab, deselects management and makes editing visible before the
            // helper activates it.
            TabItemProjectEditing.IsSelected = true;
            TabItemProjectManagement.IsSelected = false;
            TabItemProjectEditing.Visibility = Visibility.Visible;
            TabControlHelper.ShowAndActivateTabItemAsync(TabItemProjectEditing, TabItemProjectManagement);
        }

        private void ProjectManagementView_OnNewProjectClick(object sender, RoutedEventArgs e)
        {
            TaldeVanProjectViewModel.Instance.NewProject();
            // Cleared so that Save As stays disabled until the new project gets a file path.
            GuiManagerDinIso.Instance.ProjectFilePath = null;
            TabControlHelper.ShowAndActivateTabItemAsync(TabItemProjectEditing, TabItemProjectManagement);
        }

        private void ProjectManagementView_OnPrintPreviewProjectClick(object sender, RoutedEventArgs e)
        {
            TaldeVanProjectViewModel.Instance.PrintPreview();
        }

        private void ProjectManagementView_OnSaveAsProjectClick(object sender, RoutedEventArgs e)
        {
            // The as-cast gives null for any other source. Then null is passed to SaveProjectAs
            // and stored as the project path.
            var projectManagementBaseData = e.OriginalSource as ProjectManagementBaseData;
            TaldeVanProjectViewModel.Instance.SaveProjectAs(projectManagementBaseData?.FilePath);
            GuiManagerDinIso.Instance.ProjectFilePath = projectManagementBaseData?.FilePath;
        }

        private void ProjectManagementView_OnSaveProjectClick(object sender, RoutedEventArgs e)
        {
            // Events without project base data are ignored, which keeps the later dereference of
            // projectManagementBaseData from failing.
            if (!(e.OriginalSource is ProjectManagementBaseData))
                return;

            var projectManagementBaseData = e.OriginalSource as ProjectManagementBaseData;
            DmProject dmProject = TaldeVanProjectViewModel.Instance.DomainProject;
            dmProject.Bearbeiter = projectManagementBaseData.Bearbeiter;
            dmProject.Beschreibung = projectManagementBaseData.Beschreibung;
            // The same timestamp goes to the domain project and to the event data, so the saved
            // file and the refreshed panel agree.
            dmProject.LetzteBearbeitung = projectManagementBaseData.LetzteBearbeitung = DateTime.Now;
            dmProject.Name = projectManagementBaseData.Name;
            TaldeVanProjectViewModel.Instance.SaveProjectData(projectManagementBaseData.FilePath, dmProject);
            // Shows the saved values in the panel again, keeping the data version that came with
            // the event.
            ProjectManagementViewTol.UpdateData(dmProject.Name, dmProject.Bearbeiter, dmProject.Beschreibung, projectManagementBaseData.FilePath, dmProject.LetzteBearbeitung, projectManagementBaseData.DataVersion);
        }

        #endregion

        #endregion

    }
}

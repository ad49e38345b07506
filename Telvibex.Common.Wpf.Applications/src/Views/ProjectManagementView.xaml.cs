/*
 * Code-behind of the project panel, which keeps the current file path and data version in fields
 * and the project texts in named controls from its XAML. The buttons call the public methods,
 * which can also be called from outside. Each method shows a file dialog where one is needed and
 * then raises a bubbling routed event, so an ancestor does the actual loading or saving; the view
 * reads and writes no files. The owner pushes a loaded or new project back in through UpdateData.
 * SaveProject relies on the _filePath set there to skip the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Telvibex.Common.Wpf.Applications.DataExchange;

namespace Telvibex.Common.Wpf.Applications.Views
{
    /// <summary>
    /// Project management panel: shows the project's data and raises an event for each action.
    /// LoadProjectClick carries the chosen file path, SaveProjectClick and SaveAsProjectClick a
    /// ProjectManagementBaseData, each in the event's OriginalSource. Project files are *.json.
    /// </summary>
    public partial class ProjectManagementView : UserControl
    {
        #region fields

        /// <summary>
        /// The label and the pattern are separated by "|"; the open and the save dialogs share this
        /// filter.
        /// </summary>
        private const string FileFilter = "Projekt (*.json)|*.json";

        /// <summary>
        /// Registered once per type with bubble routing, so a handler on any ancestor element
        /// receives the event.
        /// </summary>
        public static readonly RoutedEvent NewProjectClickEvent = EventManager.RegisterRoutedEvent(
            nameof(NewProjectClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProjectManagementView));

        public static readonly RoutedEvent LoadProjectClickEvent = EventManager.RegisterRoutedEvent(
            nameof(LoadProjectClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProjectManagementView));

        public static readonly RoutedEvent SaveProjectClickEvent = EventManager.RegisterRoutedEvent(
            nameof(SaveProjectClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProjectManagementView));

        public static readonly RoutedEvent SaveAsProjectClickEvent = EventManager.RegisterRoutedEvent(
            nameof(SaveAsProjectClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProjectManagementView));

        public static readonly RoutedEvent PrintPreviewProjectClickEvent = EventManager.RegisterRoutedEvent(
            nameof(PrintPreviewProjectClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProjectManagementView));

        /// <summary>
        /// Taken from UpdateData and copied unchanged into each saved ProjectManagementBaseData;
        /// the panel shows it but never lets it be edited.
        /// </summary>
        private string _dataVersion;
        /// <summary>
        /// Null or empty means the project has no file yet, which makes SaveProject ask for one.
        /// </summary>
        private string _filePath;

        #endregion


        #region constructors

        public ProjectManagementView()
        {
            InitializeComponent();
        }

        #endregion


        #region events

        public event RoutedEventHandler NewProjectClick
        {
            add { AddHandler(NewProjectClickEvent, value); }
            remove { RemoveHandler(NewProjectClickEvent, value); }
        }

        public event RoutedEventHandler LoadProjectClick
        {
            add { AddHandler(LoadProjectClickEvent, value); }
            remove { RemoveHandler(LoadProjectClickEvent, value); }
        }

        public event RoutedEventHandler SaveProjectClick
        {
            add { AddHandler(SaveProjectClickEvent, value); }
            remove { RemoveHandler(SaveProjectClickEvent, value); }
        }

        public event RoutedEventHandler SaveAsProjectClick
        {
            add { AddHandler(SaveAsProjectClickEvent, value); }
            remove { RemoveHandler(SaveAsProjectClickEvent, value); }
        }

        public event RoutedEventHandler PrintPreviewProjectClick
        {
            add { AddHandler(PrintPreviewProjectClickEvent, value); }
            remove { RemoveHandler(PrintPreviewProjectClickEvent, value); }
        }

        #endregion


        #region methods

        /// <summary>
        /// Asks for a project file and raises LoadProjectClick with its path; nothing if cancelled.
        /// </summary>
        public void LoadProject()
        {
            var dialog = new OpenFileDialog { Filter = FileFilter };
            // ShowDialog returns a nullable bool that is false or null when cancelled, so only an
            // explicit true continues.
            if (dialog.ShowDialog() == true)
            {
                // The second argument becomes the event's source, which is how handlers get the
                // chosen path through OriginalSource.
                RaiseEvent(new RoutedEventArgs(LoadProjectClickEvent, dialog.FileName));
            }
        }

        /// <summary>
        /// Empties the panel, so the next save asks for a new file, and raises NewProjectClick.
        /// </summary>
        public void NewProject()
        {
            // Passing all nulls clears every text and _filePath; SaveProject then treats the
            // project as having no file.
            UpdateData(null, null, null, null, null, null);
            // Raised after clearing, so handlers already see the empty panel.
            RaiseEvent(new RoutedEventArgs(NewProjectClickEvent, this));
        }

        /// <summary>
        /// Raises SaveProjectClick with the panel's data; without a file yet it asks for one first,
        /// nothing if cancelled.
        /// </summary>
        public void SaveProject()
        {
            // After UpdateData with a path such as "a.json", saving goes straight to that path;
            // after NewProject the dialog opens. A path chosen here is not stored in _filePath.
            string filePath = string.IsNullOrEmpty(_filePath) ? AskForFileToSave() : _filePath;
            if (filePath != null)
            {
                RaiseEvent(new RoutedEventArgs(SaveProjectClickEvent, CreateData(filePath)));
            }
        }

        /// <summary>
        /// Asks for a file and raises SaveAsProjectClick with the panel's data and that path, which
        /// later saves then use; nothing if cancelled.
        /// </summary>
        public void SaveAsProject()
        {
            string filePath = AskForFileToSave();
            if (filePath == null)
            {
                return;
            }
            // Stored before the event is raised, so later calls to SaveProject reuse this path
            // without asking.
            _filePath = filePath;
            TextBlockFilePath.Text = filePath;
            RaiseEvent(new RoutedEventArgs(SaveAsProjectClickEvent, CreateData(filePath)));
        }

        /// <summary>
        /// Overwrites every field, nulls included. The date is shown with ToString in the current
        /// culture and is empty when null.
        /// </summary>
        public void UpdateData(string name, string bearbeiter, string beschreibung, string filePath,
            DateTime? letzteBearbeitung, string dataVersion)
        {
            _filePath = filePath;
            _dataVersion = dataVersion;
            TextBoxName.Text = name;
            TextBoxBearbeiter.Text = bearbeiter;
            TextBoxBeschreibung.Text = beschreibung;
            TextBlockFilePath.Text = filePath;
            TextBlockLetzteBearbeitung.Text = letzteBearbeitung?.ToString();
            TextBlockDataVersion.Text = dataVersion;
        }

        private string AskForFileToSave()
        {
            var dialog = new SaveFileDialog { Filter = FileFilter };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Takes the texts as currently typed and leaves LetzteBearbeitung unset, so it is null in
        /// every payload built here.
        /// </summary>
        private ProjectManagementBaseData CreateData(string filePath)
        {
            return new ProjectManagementBaseData
            {
                Name = TextBoxName.Text,
                Bearbeiter = TextBoxBearbeiter.Text,
                Beschreibung = TextBoxBeschreibung.Text,
                FilePath = filePath,
                DataVersion = _dataVersion
            };
        }

        private void ButtonLoad_OnClick(object sender, RoutedEventArgs e)
        {
            LoadProject();
        }

        private void ButtonNew_OnClick(object sender, RoutedEventArgs e)
        {
            NewProject();
        }

        private void ButtonPrintPreview_OnClick(object sender, RoutedEventArgs e)
        {
            // Unlike the other actions, print preview carries the view itself as its source.
            RaiseEvent(new RoutedEventArgs(PrintPreviewProjectClickEvent, this));
        }

        private void ButtonSave_OnClick(object sender, RoutedEventArgs e)
        {
            SaveProject();
        }

        private void ButtonSaveAs_OnClick(object sender, RoutedEventArgs e)
        {
            SaveAsProject();
        }

        #endregion
    }
}

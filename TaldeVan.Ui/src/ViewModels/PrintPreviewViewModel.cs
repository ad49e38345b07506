/*
 * Serves as the data source and print command for a print preview of a project. Most report values
 * are read live from the shared TaldeVanProjectViewModel instance, while the norm, software name,
 * file path and result text come from the constructor. The list properties copy the project's item
 * collections, and the indexer turns centimetre strings into layout units. CmdPrint takes a
 * FlowDocumentReader, shows a print dialog and sends the reader's document to the default print
 * queue.
 */
using TaldeVan.Domain;
using System;
using System.Collections.Generic;
using TaldeVan.Definitions;
using System.Globalization;
using TaldeVan.Ui.ItemViewModels.ListItems;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Printing;
using System.Windows.Input;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using TaldeVan.Language;
using TaldeVan.Ui.ViewModels.Extras;
using TaldeVan.Ui.ViewModels.Tabs;

namespace TaldeVan.Ui.ViewModels
{
    public class PrintPreviewViewModel : BaseViewmodel
    {
        #region Members

        private readonly string _projectFilePath;
        private ICommand _cmdPrint;
        private DmProject _domainProject;
        private ILoggingService _loggingService;
        private string _norm;
        private string _resultBestimmungRealisierbareTolreihe;
        private string _softwareName;
        private readonly CultureInfo _numericValueCultureInfo = new("en-GB");

        #endregion

        #region Construction

        public PrintPreviewViewModel(string norm, string softwareName,DmProject domainProject, string projectFilePath, string resultBestimmungRealisierbareTolreihe)
        {
            // Any exception during setup is logged, leaving the remaining fields unset.
            try
            {
                // Resolved first so that a failure in the later assignments can still be logged.
                // If resolving itself throws, the field stays null and the null-conditional call
                // below skips logging.
                _loggingService =
                    PrismServiceManager.Instance.Resolve<ILoggingService>();

                _norm = norm;
                _softwareName = softwareName;
                _projectFilePath = projectFilePath;
                ResultBestimmungRealisierbareTolreihe = resultBestimmungRealisierbareTolreihe;
                DomainProject = domainProject;
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            }
        }

        #endregion

        #region Properties

        public string ResultBestimmungRealisierbareTolreihe
        {
            get => _resultBestimmungRealisierbareTolreihe;
            set => SetField(ref _resultBestimmungRealisierbareTolreihe, value);
        }

        public string ProjectFilePath => _projectFilePath;

        public DmProject DomainProject
        {
            get => _domainProject;
            set => SetField(ref _domainProject, value);
        }

        /// <summary>
        /// Read from the shared project view model, not from the DomainProject property set in the
        /// constructor.
        /// </summary>
        public string Bearbeiter => ProjectViewModel.DomainProject.Bearbeiter;
        public string Beschreibung => ProjectViewModel.DomainProject.Beschreibung;

        public ICommand CmdPrint =>
            _cmdPrint ?? (_cmdPrint = new RelayCommand(CmdPrint_Execute));

        /// <summary>
        /// ToList builds a new list on every read, so a binding gets a snapshot of the project's
        /// items at that moment.
        /// </summary>
        public List<ItemDirektePosTolerierungViewModel> DirektePosTolItems =>
            ProjectViewModel.DirektPosTolerierungsItems.ToList();

        public bool? IsDemoVersion => GuiManagerDinIso.Instance.DemoVersion;

        public List<ItemNennmaßViewModel> LängenMaßItems => ProjectViewModel.NennMaßItems.ToList();

        public List<string> ListeDerEntscheidungen => ProjectViewModel.ListeDerEntscheidungen;

        /// <summary>
        /// Only the exact value "DIN16742" selects "DIN 16742". Any other value, including null,
        /// yields "DIN ISO 20457".
        /// </summary>
        public string NormAngabe => _norm == "DIN16742"
        ? "DIN 16742"
        : "DIN ISO 20457";

        public List<ItemProfilFormAbwViewModel> ProfilformAbwItems =>
            ProjectViewModel.ProfilFormabweichungMaszItems.ToList();

        public bool ProfilformTolerierungMoeglich => ProjectViewModel.ProfilformTolerierungIstPrinzipiellMöglich;

        public TaldeVanProjectViewModel ProjectViewModel => TaldeVanProjectViewModel.Instance;

        public string ProjektName => ProjectViewModel.DomainProject.Name;

        public string SoftwareName => _softwareName;

        public string SoftwareVersion => Assembly.GetEntryAssembly()?.GetName().Version.ToString();

        public bool RealisierbareTolReihe_AlleEntscheidungenGetroffen =>
            ProjectViewModel.DomainProject.EntscheidungenRealisierbareTolReihe.AlleEntscheidungenGetroffen();

        public RealisierbareToleranzreiheViewModel ViewModelRealisierbareTolReihe { get; set; }

        #endregion

        #region Indexer

        /// <summary>
        /// Converts a key such as "2.54cm" into device-independent units of 1/96 inch. The text
        /// before the first "cm" is parsed with en-GB rules, so a dot is the decimal separator.
        /// That number is divided by 2.54 and multiplied by 96, giving 96 for "2.54cm" and about
        /// 472.4 for "12.5cm". Keys without "cm" return null, and text before "cm" that is not a
        /// number throws.
        /// </summary>
        public object this[string keyValue]
        {
            get
            {
                if (keyValue.Contains("cm"))
                {
                    var index = keyValue.IndexOf("cm", StringComparison.Ordinal);
                    return Convert.ToDouble(keyValue.Substring(0, index), _numericValueCultureInfo) /
                           2.54 * 96;
                }

                return null;
            }
        }

        #endregion

        #region Methods

        private void CmdPrint_Execute(object obj)
        {
            // Expects the FlowDocumentReader as command parameter; any other parameter, including
            // null, does nothing.
            if (obj is not FlowDocumentReader flowDocumentReader) return;

            var lastViewingMode = flowDocumentReader.ViewingMode;

            try
            {
                // The reader is switched to page mode for printing. The finally block restores the
                // mode saved above whether printing succeeds, is cancelled or throws.
                flowDocumentReader.SwitchViewingMode(FlowDocumentReaderViewingMode.Page);

                var document = flowDocumentReader.Document;

                var dialog = new PrintDialog();
                // The dialog starts on the default printer with its default ticket, and page-range
                // choices are disabled so all pages are printed.
                dialog.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
                dialog.PrintTicket = dialog.PrintQueue.DefaultPrintTicket;
                dialog.SelectedPagesEnabled = false;
                dialog.UserPageRangeEnabled = false;
                dialog.PageRangeSelection = PageRangeSelection.AllPages;
                if (dialog.ShowDialog() == true)
                {
                    // The direct cast throws if the document does not implement
                    // IDocumentPaginatorSource, which ends in the catch below. A null document
                    // gives a null paginator, and then nothing is printed.
                    var documentPaginator = ((System.Windows.Documents.IDocumentPaginatorSource)document)?.DocumentPaginator;

                    if (documentPaginator != null)
                        dialog.PrintDocument(documentPaginator, "TaldeVan - Print-Job");
                }
            }
            catch (Exception exception)
            {
                _loggingService?.ErrorFormat(GetType(), "{0}: {1}",
                    MethodBase.GetCurrentMethod()?.Name, exception.Message);
            }
            finally
            {
                flowDocumentReader.SwitchViewingMode(lastViewingMode);
            }
        }

        #endregion
    }
}

/*
 * Loads and caches the tolerance table entries for one of two norms, and holds the option lists
 * for manufacturing process, material stiffness and processing shrinkage, all behind one lazily
 * created instance. Init must run before the option properties are read: it subscribes to license
 * checks, reads the norm from user settings, fills the tolerance cache and builds the three lists.
 * The three Get methods filter that cache on every call, so they show whatever the last
 * ReadToleranzwerte_UpdateCollection loaded. The class also owns one non-modal window for the
 * realisable tolerance series, which is hidden on close until Dispose sets the force-close flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Telvibex.Common.App.Settings;
using Telvibex.Common.Wpf.Applications;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using TaldeVan.DataModel.Core;
using TaldeVan.DataService.Net48;
using TaldeVan.Definitions;
using static TaldeVan.Domain.MethodePunktbewertung;
using static TaldeVan.Domain.ZuordnungsMethode;
using TaldeVan.Language.Properties;
using TaldeVan.Ui.ViewModels.Extras;
using TaldeVan.Ui.ViewModels.Tabs;
using TaldeVan.Ui.Views.Extras;

namespace TaldeVan.Ui
{
    public class GuiManagerDinIso : GuiManagerBase, IDisposable
    {
        #region fields

        
        /// <summary>
        /// Set on the first read of Instance and never reset by this class, so every caller shares
        /// one cache and one window.
        /// </summary>
        private static GuiManagerDinIso _instance;
        /// <summary>
        /// Cache of all tolerance entries for the current norm. It starts empty, so the Get methods
        /// return empty lists until Init or ReadToleranzwerte_UpdateCollection has filled it.
        /// </summary>
        private List<Toleranzen> _allToleranceEntities = new List<Toleranzen>();
        private Net48DataServiceBaseDataPt _dataService;
        /// <summary>
        /// Only Dispose sets this. While it is false, the Closing handler cancels every close, so
        /// the window is only hidden.
        /// </summary>
        private bool _forceWindowCloseNonmodalWindows = false;
        private List<KeyValuePair<EFertigungsVerfahren, string>> _possibleFertigungsVerfahrenTuples;
        private List<KeyValuePair<EFormstoffSteifigkeit, string>> _possibleFormstoffSteifigkeitTuples;
        private List<KeyValuePair<EVerarbeitungsSchwindung, string>> _possibleVerarbeitungsSchwindungTuples;
        /// <summary>
        /// Created on the first execution of the command and reused after that, so its Closing
        /// handler is attached only once.
        /// </summary>
        private RealisierbareTolReiheWindow _viewRealisierbareTolreihe;
        /// <summary>
        /// A fully opaque brush, created once and shared through DefaultBackgroundBrushMaszDetails.
        /// </summary>
        private SolidColorBrush _defaultBackgroundBrushMaszDetails = new SolidColorBrush(Color.FromArgb(255, 221, 236, 253));

        #endregion


        #region constructors

        /// <summary>
        /// Private, so the only way to get an instance is through Instance. Resolves the data
        /// service that ReadTheToleranzWerte uses.
        /// </summary>
        private GuiManagerDinIso()
        {
            _dataService = PrismServiceManager.Instance.Resolve<Net48DataServiceBaseDataPt>();
        }

        #endregion


        #region properties

        public static GuiManagerDinIso Instance
        {
            get
            {
                // Lazy creation: the constructor and its service resolution run only when Instance
                // is first read.
                if (_instance == null)
                    _instance = new GuiManagerDinIso();
                return _instance;
            }
        }

        public SolidColorBrush DefaultBackgroundBrushMaszDetails => _defaultBackgroundBrushMaszDetails;

        public string ProjectFilePath { get; set; }

        public List<KeyValuePair<EFertigungsVerfahren, string>> PossibleFertigungsVerfahrenTuples => _possibleFertigungsVerfahrenTuples;

        public List<KeyValuePair<EFormstoffSteifigkeit, string>> PossibleFormstoffSteifigkeitTuples => _possibleFormstoffSteifigkeitTuples;

        public List<KeyValuePair<EVerarbeitungsSchwindung, string>> PossibleVerarbeitungsSchwindungTuples => _possibleVerarbeitungsSchwindungTuples;

        #endregion


        #region methods

        public void Dispose()
        {
            // Must be set before Close, or the Closing handler would cancel the close and only
            // hide the window.
            _forceWindowCloseNonmodalWindows = true;
            _viewRealisierbareTolreihe?.Close();
        }

        public bool CmdRealisierbareTolReiheCanExecuted(object obj)
        {
            // Enabled when no window exists yet or the existing one is hidden or collapsed. While
            // the window is visible, the command is disabled.
            return _viewRealisierbareTolreihe == null || _viewRealisierbareTolreihe.Visibility != Visibility.Visible;
        }

        public void CmdRealisierbareTolReiheExecuted(object obj)
        {
            if (_viewRealisierbareTolreihe == null)
            {
                _viewRealisierbareTolreihe = new RealisierbareTolReiheWindow();
                // With the main window as owner, WPF keeps this window above it and minimizes it
                // together with it.
                _viewRealisierbareTolreihe.Owner = Application.Current.MainWindow;
                _viewRealisierbareTolreihe.Language = Application.Current.MainWindow?.Language;

                _viewRealisierbareTolreihe.Closing += _viewRealisierbareTolreihe_Closing;
            }
            // A new view model is built on every execution from the current project's decisions,
            // so a reused window shows the project that is loaded at that moment.
            _viewRealisierbareTolreihe.DataContext = new RealisierbareToleranzreiheViewModel(TaldeVanProjectViewModel.Instance.DomainProject.EntscheidungenRealisierbareTolReihe);
            _viewRealisierbareTolreihe.Show();
        }

        public List<Toleranzen> GetGrenzabmaszToleranzen()
        {
            // Returns a new list on every call. The entity stores its context as an int, so the
            // enum is cast before the comparison.
            return _allToleranceEntities.Where(m => m.ToleranceContext == (int)ETypeOfToleranzKontext.MasstoleranzBeidseitig).ToList();
        }

        public List<Toleranzen> GetProfilFormToleranzen()
        {
            return _allToleranceEntities.Where(m => m.ToleranceContext == (int)ETypeOfToleranzKontext.Profil_Form).ToList();
        }

        public List<Toleranzen> GetZylindrischeTolZonenToleranzen()
        {
            return _allToleranceEntities.Where(m => m.ToleranceContext == (int)ETypeOfToleranzKontext.Zylindrisch_Tol_Zonen).ToList();
        }

        /// <summary>
        /// The option properties stay null until this runs. Each list's order is the order the
        /// choices appear in. The tables are loaded for the norm stored under "TaldeVan.Norm".
        /// </summary>
        public void Init()
        {
            // From now on, license results go to OnLicenseChecked, which updates DemoVersion.
            EventAggregator.GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);

            // Only the exact value "DIN16742" selects the DIN tables. Any other value, including
            // null or empty, loads the ISO 20457 tables.
            string dinIsoNorm = UserSettingsProvider.GetValue(UserSettingsProvider.KEY_TALDEVAN_NORM);

            ReadToleranzwerte_UpdateCollection(dinIsoNorm);

            _possibleFertigungsVerfahrenTuples = new List<KeyValuePair<EFertigungsVerfahren, string>>
            {
                new KeyValuePair<EFertigungsVerfahren, string>(EFertigungsVerfahren.Spritzgießen, Resources.Spritzgiessen),
                new KeyValuePair<EFertigungsVerfahren, string>(EFertigungsVerfahren.Spritzprägen, Resources.Spritzprägen),
                new KeyValuePair<EFertigungsVerfahren, string>(EFertigungsVerfahren.Spritzpressen, Resources.Spritzpressen),
                new KeyValuePair<EFertigungsVerfahren, string>(EFertigungsVerfahren.Formpressen, Resources.Formpressen),
                new KeyValuePair<EFertigungsVerfahren, string>(EFertigungsVerfahren.Fließpressen, Resources.Fliesspressen),
                new KeyValuePair<EFertigungsVerfahren, string>(EFertigungsVerfahren.Rotationsformen, Resources.Rotationsformen)
            };

            _possibleFormstoffSteifigkeitTuples = new List<KeyValuePair<EFormstoffSteifigkeit, string>>
            {
                new KeyValuePair<EFormstoffSteifigkeit, string>(EFormstoffSteifigkeit.EModulGroesser1200, Resources.EModulGroesser1200),
                new KeyValuePair<EFormstoffSteifigkeit, string>(EFormstoffSteifigkeit.EModulGroesser30Bis1200, Resources.EModulGroesser30Bis1200),
                new KeyValuePair<EFormstoffSteifigkeit, string>(EFormstoffSteifigkeit.EModul3bis30, Resources.EModul3bis30),
                new KeyValuePair<EFormstoffSteifigkeit, string>(EFormstoffSteifigkeit.EModulKleiner3, Resources.EModulKleiner3)
            };

            _possibleVerarbeitungsSchwindungTuples = new List<KeyValuePair<EVerarbeitungsSchwindung, string>>
            {
                new KeyValuePair<EVerarbeitungsSchwindung, string>(EVerarbeitungsSchwindung.GroesserGleich05, Resources.__0_5_),
                new KeyValuePair<EVerarbeitungsSchwindung, string>(EVerarbeitungsSchwindung.WertZwischen05und1, Resources._0_5______1_),
                new KeyValuePair<EVerarbeitungsSchwindung, string>(EVerarbeitungsSchwindung.WertZwischen1und2, Resources.__1______2_),
                new KeyValuePair<EVerarbeitungsSchwindung, string>(EVerarbeitungsSchwindung.KleinerGleich2, Resources.__2_)
            };
        }

        /// <summary>
        /// Returns 0 on success and -1 on failure. Exceptions are logged as errors and not
        /// rethrown. The cache is cleared first, so after a failure it may be empty or hold entries
        /// whose designations are not yet converted.
        /// </summary>
        public int ReadToleranzwerte_UpdateCollection(string dinNorm)
        {
            try
            {
                // The list is cleared and refilled in place rather than replaced, so code holding
                // a reference to it sees the new contents.
                _allToleranceEntities.Clear();
                _allToleranceEntities.AddRange(ReadTheToleranzWerte(dinNorm));
                // Turns the ASCII comparison pairs into single signs for display, so "<= 10"
                // becomes "≤ 10". A lone "<" or ">" is left as it is.
                _allToleranceEntities.ForEach(m =>
                {
                    m.Maszbereiche.Designation = m.Maszbereiche.Designation.Replace("<=", "≤");
                    m.Maszbereiche.Designation = m.Maszbereiche.Designation.Replace(">=", "≥");
                });
                return 0;
            }
            catch (Exception exception)
            {
                // Logs the name of this method together with the exception message. The stack
                // trace is not included.
                _loggingService.ErrorFormat(GetType(), $"{MethodBase.GetCurrentMethod()?.Name}: {exception.Message}");
                return -1;
            }
        }

        private List<Toleranzen> ReadTheToleranzWerte(string dinNorm)
        {
            // Case-sensitive exact match. Every other value falls through to ISO 20457.
            if (dinNorm == "DIN16742")
                return _dataService.ReadTolerancesDin16742();
            else
                return _dataService.ReadTolerancesIso20457();
        }
        private void _viewRealisierbareTolreihe_Closing(object sender, CancelEventArgs e)
        {
            // The window is hidden in every case. The close is cancelled only when Dispose has not
            // run.
            _viewRealisierbareTolreihe.Hide();
            if (!_forceWindowCloseNonmodalWindows)
                e.Cancel = true;
        }

        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            // Keeps the payload and raises a change for DemoVersion so that bindings read it again
            // with the new license state.
            _payloadLicenseChecked = payload;
            OnPropertyChanged(nameof(DemoVersion));
        }

        #endregion
    }
}

/*
 * Holds the shrinkage values of moulding materials for a tab view and filters them by material
 * code and manufacturing process. One lazily created instance subscribes to two events. On the
 * license event it reloads the items, and on the language event it rebuilds the process names.
 * `FoundItems` is computed on each read from the loaded items plus the two filter properties. The
 * setters and handlers only raise change notifications, so the view re-reads the computed lists.
 */
using Telvibex.MVVM;
using TaldeVan.DataModel.Core;
using TaldeVan.DataService.Net48;
using TaldeVan.Ui.ItemViewModels;
using TaldeVan.Language;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaldeVan.Ui.ViewModels.Tabs
{
    /// <summary>
    /// Verwaltet die Formstoffe und deren Verarbeitungsschwindungswerte
    /// </summary>
    public class VerarbSchwindungsWerteViewModel : BaseViewmodel
    {
        /// <summary>
        /// Created on the first read of `Instance` and kept for the rest of the process, so the
        /// event subscriptions are made only once.
        /// </summary>
        private static VerarbSchwindungsWerteViewModel _instance;

        /// <summary>
        /// Event aggregator used to subscribe to the license and language events.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        private bool? _demoVersion;
        private string _filterTextFormstoff;

        /// <summary>
        /// Filled in place and never replaced, so a view bound to this list sees the new contents
        /// after the notification.
        /// </summary>
        private List<string> _possibleFertigungsVerfahren = new List<string>();
        private string _selectedFertVerfahren;

        /// <summary>
        /// Stays empty until the first license event arrives, so until then `FoundItems` returns an
        /// empty list.
        /// </summary>
        private List<ItemVerarbSchwindungsWertViewModel> _verarbeitungsSchwindungItems = new List<ItemVerarbSchwindungsWertViewModel>();

        private VerarbSchwindungsWerteViewModel()
        {
            // The event aggregator must resolve here, because both subscriptions depend on it.
            _eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
            _eventAggregator.GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);
            _eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(OnLanguageChanged);
        }

        /// <summary>
        /// Returns the singelton instance of the class
        /// </summary>
        public static VerarbSchwindungsWerteViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VerarbSchwindungsWerteViewModel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets or sets the demo version flag.
        /// </summary>
        public bool? DemoVersion
        {
            get
            {
                return _demoVersion;
            }
            set
            {
                _demoVersion = value;
                NotifyPropertyChanged(m => DemoVersion);
            }
        }


        /// <summary>
        /// Filtertext für das Kurzzeichen der Formstoffe
        /// </summary>
        public string FilterTextFormstoff
        {
            get { return _filterTextFormstoff; }
            set
            {
                _filterTextFormstoff = value;
                NotifyPropertyChanged(m => FoundItems);
            }
        }

        /// <summary>
        /// Liste der Formstoffe, die den Filterkriterien entsprechen
        /// </summary>
        public List<ItemVerarbSchwindungsWertViewModel> FoundItems
        {
            get
            {
                // With no filters set, this returns the backing list itself rather than a copy.
                if (string.IsNullOrEmpty(_filterTextFormstoff) && string.IsNullOrEmpty(SelectedFertVerfahren))
                {
                    return _verarbeitungsSchwindungItems;
                }
                else
                {
                    var foundItems = new List<ItemVerarbSchwindungsWertViewModel>();

                    if (!string.IsNullOrEmpty(_filterTextFormstoff))
                    {
                        // The match is a case-insensitive substring test, done by upper-casing
                        // both sides; for example, the filter "pa" matches the code "PA6".
                        foundItems.AddRange(_verarbeitungsSchwindungItems.Where(m => m.KurzzeichenKomplettProperty.ToUpper().Contains(_filterTextFormstoff.ToUpper())).ToList());
                    }
                    else{
                        // The text filter is empty here, so every item passes to the process
                        // filter.
                        foundItems.AddRange(_verarbeitungsSchwindungItems);
                    }

                    if (!string.IsNullOrEmpty(SelectedFertVerfahren))
                    {
                        // The language must equal "de" exactly here, so that the comparison uses
                        // the same names that `CreateListOfPossibleFertigungsverfahren` put into
                        // the list.
                        if (GuiManagerDinIso.Instance.CurrentLanguage == "de"){
                            foundItems = foundItems.Where(m => m.VerarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Fertigungsverfahren.Bezeichnung == SelectedFertVerfahren).ToList();
                        }
                        else{
                            foundItems = foundItems.Where(m => m.VerarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Fertigungsverfahren.BezeichnungEn == SelectedFertVerfahren).ToList();                         
                        }                     
                    }
                    return foundItems;
                }                
            }
        }


        /// <summary>
        /// Gets a list of fertigungs verfahren that have same data
        /// </summary>
        public List<string> PossibleFertigungsVerfahren
        {
            get { return _possibleFertigungsVerfahren; }
        }

        public string SelectedFertVerfahren
        {
            get
            {
                return _selectedFertVerfahren;
            }
            set
            {
                // The leading placeholder entry means "no filter". It is stored as null, so
                // `FoundItems` skips the process filter.
                if (value == "[all]" || value == "[alle]")
                {
                    _selectedFertVerfahren = null;
                }
                else
                {
                    _selectedFertVerfahren = value;
                }
                // This notifies `FoundItems` rather than this property, because the filtered list
                // is what changes.
                NotifyPropertyChanged(m => FoundItems);
            }
        }

        /// <summary>
        /// Creates the distinct list of Fertigungsverfahren names in the current language.
        /// </summary>
        private List<string> CreateListOfPossibleFertigungsverfahren(List<VerarbeitungsEigenschaftsWerte> verarbeitungsEigenschaftsWerte)
        {
            var result = new List<string>();

            // Any language code that begins with "de" selects the German names.
            if (GuiManagerDinIso.Instance.CurrentLanguage.StartsWith("de"))
            {
                result.AddRange(verarbeitungsEigenschaftsWerte.Select(m => m.VerarbeitungsEigenschaften.Fertigungsverfahren.Bezeichnung));
            }
            else
            {
                result.AddRange(verarbeitungsEigenschaftsWerte.Select(m => m.VerarbeitungsEigenschaften.Fertigungsverfahren.BezeichnungEn));
            }

            // distinct
            result = result.GroupBy(m => m).ToList().Select(x => x.Key).ToList();

            return result;
        }

        private void OnLanguageChanged(string obj)
        {
            // Only the names are rebuilt, from the already loaded items, in the new language; the
            // items themselves are not reloaded.
            var resultList = CreateListOfPossibleFertigungsverfahren(_verarbeitungsSchwindungItems?.Select(m => m.VerarbeitungsEigenschaftsWert)?.ToList());
            RefreshListPossibleFertigungsverfahren(resultList);
        }

        private void RefreshListPossibleFertigungsverfahren(List<string> bezeichnungen)
        {
            _possibleFertigungsVerfahren.Clear();
            _possibleFertigungsVerfahren.AddRange(bezeichnungen);

            // The placeholder is always at index 0 and matches one of the two strings that the
            // `SelectedFertVerfahren` setter turns into null.
            _possibleFertigungsVerfahren.Insert(0, GuiManagerDinIso.Instance.CurrentLanguage == "de" ? "[alle]" : "[all]");

            // notify 
            NotifyPropertyChanged(m => PossibleFertigungsVerfahren);
        }

        /// <summary>
        /// Each license check reloads the materials from the query and rebuilds the item list and
        /// the process names, then refreshes the filtered view.
        /// </summary>
        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            // init demo version
            this.DemoVersion = !payload.FullVersion.GetValueOrDefault();

            // Each LicenseCheckedEvent rebuilds the list, so a further check does not add the same
            // shrinkage entries again.
            _verarbeitungsSchwindungItems.Clear();
            // `ReadFormstoffeMitVerarbeitungsSchwindungsWerten` is called with `false` as its
            // argument.
            var formstoeffe = TaldeVanQuery.Instance.ReadFormstoffeMitVerarbeitungsSchwindungsWerten(false);
            var counter = 0;
            foreach (var item in formstoeffe)
            {
                foreach (var itemWert in item.VerarbeitungsEigenschaftsWerte)
                {
                    // Only processing values whose property is named "Verarbeitungsschwindung"
                    // become items.
                    if (itemWert.VerarbeitungsEigenschaften.Bezeichnung == "Verarbeitungsschwindung")
                    {
                        // In the full version, every item gets true and the counter never
                        // advances, because the first operand short-circuits the condition. In the
                        // demo version, the counter runs over the matching values, so items 0, 5,
                        // 10 and so on get true and all others get false.
                        _verarbeitungsSchwindungItems.Add(new ItemVerarbSchwindungsWertViewModel(DemoVersion == false || _demoVersion == true && counter++ % 5 == 0) { FormStoff = item, VerarbeitungsEigenschaftsWert = itemWert });
                    }
                }
            }

            // The process names are taken from the kept shrinkage items only, not from all
            // processing values.
            var resultList = CreateListOfPossibleFertigungsverfahren(_verarbeitungsSchwindungItems?.Select(m => m.VerarbeitungsEigenschaftsWert)?.ToList());

            RefreshListPossibleFertigungsverfahren(resultList);
            // This runs after the names are refreshed, so the view re-reads the filtered items
            // built from the new data.
            NotifyPropertyChanged(m => FoundItems);
        }
    }
}

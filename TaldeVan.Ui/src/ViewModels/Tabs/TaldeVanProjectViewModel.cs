/*
 * Keeps the state of one open tolerance project for the WPF views as a single shared view model:
 * the DmProject, three observable collections of dimension items, four tolerance series and the
 * view for the chosen evaluation method. Init has to run before NewProject or LoadTheProject,
 * because it fills the series list, hooks the collection handlers, resolves the logger and creates
 * the method view that both of them dereference. Inputs made in the method view are copied into
 * the project's ZuordnungsMethode, and the view's callbacks compute
 * ToleranzGruppeAllgemeinToleranzen. That setter makes every item recompute its results and
 * re-checks the detail panels. Saving writes the project and its items as a versioned JSON
 * container, and loading parses that container, fills the collections and maps the rest into the
 * shared DmProject. Prism events bring the licence state, norm changes and the realisable-series
 * result into this model.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telvibex.Common;
using Telvibex.Common.App.Settings;
using Telvibex.DataContainer;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TaldeVan.Definitions;
using TaldeVan.Domain;
using TaldeVan.Language.Properties;
using TaldeVan.Shared.Logic;
using TaldeVan.Shared.Logic.Tuples;
using TaldeVan.Shared.Ui.Provider;
using TaldeVan.Shared.Ui.ViewModels;
using TaldeVan.Shared.Ui.Views;
using TaldeVan.Ui.ItemViewModels;
using TaldeVan.Ui.ItemViewModels.ListItems;
using TaldeVan.Ui.PrismEvents;
using TaldeVan.Ui.Provider;
using TaldeVan.Ui.ViewParts;
using TaldeVan.Ui.Views.PrintPreview;
using TaldeVan.Ui.Views.Zuordnungshilfe;
using Prism.Events;

namespace TaldeVan.Ui.ViewModels.Tabs
{
    /// <summary>
    /// The constructor is private and Instance hands out one object, so every view that binds to
    /// this class shares one project state and one set of item collections.
    /// </summary>
    public class TaldeVanProjectViewModel : BaseViewmodel
    {
        /// <summary>
        /// Created on the first read of Instance and never cleared, so NewProject and
        /// LoadTheProject reset this same object instead of building a new one.
        /// </summary>
        private static TaldeVanProjectViewModel _instance;
        /// <summary>
        /// Init fills this list with exactly four series, one for each ETypeOfToleranzreihe value
        /// it adds, after clearing it first. The Single and SingleOrDefault lookups by Typ
        /// elsewhere depend on each type appearing only once.
        /// </summary>
        private readonly List<ItemTolReiheViewModel> _toleranzReiheItemViewmodels = new List<ItemTolReiheViewModel>();
        /// <summary>
        /// Null until Init builds the first method view. It is replaced on every method switch, and
        /// NewProject and LoadTheProject set its DataContext directly, so they must not run before
        /// Init.
        /// </summary>
        private UserControl _bewertungsmethodeContent;
        private ICommand _cmdDeleteAbstandsNennmaszItem;
        private ICommand _cmdDeleteItemForProfilFormAbweichung;
        private ICommand _cmdDeleteNennmaszItem;
        private ICommand _cmdMaszeKontextChanged;
        private ICommand _cmdRealisierbareTolReihe;
        private ICommand _cmdSelectFertigungsVerfahrenPunktbewertung;
        private ICommand _cmdSelectFormmasseGruppe;
        private ICommand _cmdSelectFormstoffSteifigkeit;
        private ICommand _cmdSelectSchwindungsUnterschiede;
        private ICommand _cmdSelectVerarbeitungsSchwindung;
        /// <summary>
        /// Built only when CmdMaszeKontextChanged receives the value 1. Before that it stays null.
        /// </summary>
        private DirektePosTolerierungView _contentDirektePositionsTolerierung;
        /// <summary>
        /// Resolved in the constructor. It answers IsSoftwareFullVersion and may alter the method
        /// inputs read from a file in LoadDataFromDataContainer.
        /// </summary>
        private DinIso20457DemoVersionProvider _demoVersionProvider;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// The series that newly added length and position items receive from the collection
        /// handlers, and that the setter pushes onto existing items.
        /// </summary>
        private ItemTolReiheViewModel _globalTolReiheItem;
        /// <summary>
        /// Used only when saving. Because of PreserveReferencesHandling.All the file carries
        /// reference ids, while loading deserializes with default settings.
        /// </summary>
        private JsonSerializerSettings _jsonSettings;
        private OptimizedObservableCollection<ItemDirektePosTolerierungViewModel>
            _direktPosTolerierungsItems = new OptimizedObservableCollection<ItemDirektePosTolerierungViewModel>();

        /// <summary>
        /// The project that all getters read from. ResetDataForNewProject clears its fields in
        /// place, and loading maps into it through the mapper's ref parameter.
        /// </summary>
        private DmProject _domainProject = new DmProject();
        private ILoggingService _loggingService;
        private OptimizedObservableCollection<ItemNennmaßViewModel> _nennMaßItems =
            new OptimizedObservableCollection<ItemNennmaßViewModel>();

        private OptimizedObservableCollection<ItemProfilFormAbwViewModel>
            _profilFormabweichungMaszItems = new OptimizedObservableCollection<ItemProfilFormAbwViewModel>();

        private string _projectFilePath;

        private ItemProfilFormAbwViewModel _selectedAbstandsNennmaßItemOfProfilFormAbweichung;
        private ItemDirektePosTolerierungViewModel _selectedAbstandsNennmaßItemPosTolerierung;
        private ItemNennmaßViewModel _selectedNennmaßItem;
        private string _softwareName;

        private string _titleOrResultRealisierbareTolreihe;
        /// <summary>
        /// Null until one of the method view's callbacks computes a group. While it is null, both
        /// detail panels stay hidden. It is set back to null on a method switch and on every reset.
        /// </summary>
        private int? _toleranzGruppeAllgemeinToleranzen;

        private bool _längenMaßDetailsCanVisible;
        private bool _abstandsMaßDetailsCanVisible;
        private string _punkteBewertungText;

        /// <summary>
        /// Runs once because of the singleton, so each of the three event subscriptions is made
        /// only a single time. The logging service is resolved later, in Init.
        /// </summary>
        private TaldeVanProjectViewModel()
        {
            try
            {
                _eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
                _demoVersionProvider = PrismServiceManager.Instance.Resolve<DinIso20457DemoVersionProvider>();

                _eventAggregator.GetEvent<LicenseCheckedEvent>()
                    .Subscribe(OnLicenseChecked);

                _eventAggregator.GetEvent<RealisierbareTolReiheChangedEvent>().Subscribe(OnRealisierbareTolReiheChanged);
                _eventAggregator.GetEvent<NormChangedEvent>().Subscribe(OnNormChanged);

                // These settings belong to SaveProjectData. PrintPreview builds its own settings
                // with type names added.
                _jsonSettings = new JsonSerializerSettings
                {
                    PreserveReferencesHandling = PreserveReferencesHandling.All
                };

                // The prompt text stays in place until a realisable-series result is published and
                // handled in OnRealisierbareTolReiheChanged.
                TitleOrResultRealisierbareTolreihe = Resources.RealisierbareTolReiheErmitteln;
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            }
        }


        /// <summary>
        /// Creates the instance on the first read and then returns that same object on every later
        /// read.
        /// </summary>
        public static TaldeVanProjectViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TaldeVanProjectViewModel();
                }

                return _instance;
            }
        }

        #region DelegateCommands

        /// <summary>
        /// Every command below is created on the first get and then cached, so bindings keep
        /// getting the same RelayCommand object.
        /// </summary>
        public ICommand CmdDeleteAbstandsNennmaszItem
        {
            get
            {
                return _cmdDeleteAbstandsNennmaszItem ?? (_cmdDeleteAbstandsNennmaszItem =
                           new RelayCommand(CmdDeleteAbstandsNennmaszItem_Executed));
            }
        }

        public ICommand CmdDeleteItemForProfilFormAbweichung
        {
            get
            {
                return _cmdDeleteItemForProfilFormAbweichung ?? (_cmdDeleteItemForProfilFormAbweichung =
                           new RelayCommand(CmdDeleteItemForProfilFormAbweichung_Executed));
            }
        }

        public ICommand CmdDeleteNennmaszItem
        {
            get
            {
                return _cmdDeleteNennmaszItem ?? (_cmdDeleteNennmaszItem =
                           new RelayCommand(CmdDeleteNennmaszItem_Executed));
            }
        }

        public ICommand CmdMaszeKontextChanged
        {
            get
            {
                return _cmdMaszeKontextChanged ?? (_cmdMaszeKontextChanged =
                           new RelayCommand(CmdMaszeKontextChanged_Executed));
            }
        }

        /// <summary>
        /// This is the only command here with a CanExecute check. Both delegates forward to
        /// GuiManagerDinIso.Instance, which holds the actual logic.
        /// </summary>
        public ICommand CmdRealisierbareTolReihe
        {
            get
            {
                return _cmdRealisierbareTolReihe ?? (_cmdRealisierbareTolReihe = new RelayCommand(
                           CmdRealisierbareTolReihe_Executed,
                           CmdRealisierbareTolReihe_CanExecuted));
            }
        }

        /// <summary>
        /// The command parameter must be the name of a ZuordnungsMethode.EFertigungsVerfahren value
        /// given as a string; the handler parses it with Enum.Parse.
        /// </summary>
        public ICommand CmdSelectFertigungsVerfahrenPunktBewertung
        {
            get
            {
                return _cmdSelectFertigungsVerfahrenPunktbewertung ?? (_cmdSelectFertigungsVerfahrenPunktbewertung =
                           new RelayCommand(CmdSelectFertigungsVerfahrenPunktBewertung_Executed));
            }
        }

        public ICommand CmdSelectFormmasseGruppe
        {
            get
            {
                return _cmdSelectFormmasseGruppe ?? (_cmdSelectFormmasseGruppe =
                           new RelayCommand(CmdSelectFormmasseGruppe_Executed));
            }
        }

        public ICommand CmdSelectFormstoffsteifigkeit
        {
            get
            {
                return _cmdSelectFormstoffSteifigkeit ?? (_cmdSelectFormstoffSteifigkeit =
                           new RelayCommand(CmdSelectFormstoffsteifigkeit_Executed));
            }
        }

        public ICommand CmdSelectSchwindungsUnterschiede
        {
            get
            {
                return _cmdSelectSchwindungsUnterschiede ?? (_cmdSelectSchwindungsUnterschiede =
                           new RelayCommand(CmdSelectSchwindungsUnterschiede_Executed));
            }
        }

        public ICommand CmdSelectVerarbeitungsSchwindung
        {
            get
            {
                return _cmdSelectVerarbeitungsSchwindung ?? (_cmdSelectVerarbeitungsSchwindung =
                           new RelayCommand(CmdSelectVerarbeitungsSchwindung_Executed));
            }
        }

        #endregion

        /// <summary>
        /// The property has no setter. The field is replaced in
        /// CreateViewAndViewModel_BewertungsMethode and InitBewertungsMethodeContentControl, which
        /// then raise the change notification themselves.
        /// </summary>
        public UserControl BewertungsmethodeContent
        {
            get { return _bewertungsmethodeContent; }
        }

        /// <summary>
        /// Each read builds a new view with a new view model, so each PropertyChanged for this name
        /// gives the UI fresh controls. NotifyPropertyChangesOfDependendProperties raises this name
        /// on every call, and any state held by the previous view model is not carried over. The
        /// `is` checks also match derived types. The getter returns null when no group is set or
        /// the group type is not listed.
        /// </summary>
        public UserControl ContentDependsOnFormmasseGruppe
        {
            get
            {
                if (_domainProject.FormMasseGruppe is FmGruppeAmorpheThermoplaste)
                {
                    return new AmorpheThermoplasteView
                    {
                        DataContext = new Zuordnungshilfe.AmorpheThermoplastViewmodel()
                    };
                }

                if (_domainProject.FormMasseGruppe is FmGruppeTeilkristThermoplaste)
                {
                    return new TeilKristallThermoplasteView
                    {
                        DataContext = new Zuordnungshilfe.TeilkristallThermoplastViewmodel()
                    };
                }

                if (_domainProject.FormMasseGruppe is FmGruppeWeichelastischeTpUndTpe)
                {
                    return new WeichelastischeTpUndTpeView
                    {
                        DataContext = new Zuordnungshilfe.WeichelastischeTpUndTpeViewmodel()
                    };
                }

                if (_domainProject.FormMasseGruppe is FmGruppeLCP)
                {
                    return new LcpView { DataContext = new Zuordnungshilfe.LcpViewmodel() };
                }

                if (_domainProject.FormMasseGruppe is FmGruppeGMT)
                {
                    return new GmtView { DataContext = new Zuordnungshilfe.GmtViewmodel() };
                }

                if (_domainProject.FormMasseGruppe is FmGruppeDuroplaste)
                {
                    return new DuroplasteView { DataContext = new Zuordnungshilfe.DuroplasteViewmodel() };
                }

                return null;
            }
        }

        public DirektePosTolerierungView ContentDirektePositionsTolerierung
        {
            get { return _contentDirektePositionsTolerierung; }
            set { SetField(ref _contentDirektePositionsTolerierung, value); }
        }

        public bool LängenMaßDetailsCanVisible
        {
            get => _längenMaßDetailsCanVisible;
            set { SetField(ref _längenMaßDetailsCanVisible, value); }
        }

        public bool AbstandsMaßDetailsCanVisible
        {
            get => _abstandsMaßDetailsCanVisible;
            set { SetField(ref _abstandsMaßDetailsCanVisible, value); }
        }

        /// <summary>
        /// Returns true only if an item is selected, a tolerance group has been computed, a method
        /// is set and the item has a NennMaß. Zuordnungshilfen then always qualifies.
        /// Punktbewertung qualifies unless its process is Rotationsformen. A process that is still
        /// null compares unequal to Rotationsformen, so it gives true. Any other method type gives
        /// false.
        /// </summary>
        private bool CanVisibleDetails_Längenmaße(ItemNennmaßViewModel item)
        {
            if (item != null
                && _toleranzGruppeAllgemeinToleranzen.HasValue
                && _domainProject.ZuordnungsMethode != null
                && item.NennMaß.HasValue
                && _toleranzGruppeAllgemeinToleranzen.HasValue)
            {
                if (_domainProject.ZuordnungsMethode is MethodeZuordnungsHilfen)
                {
                    return true;
                }

                if (_domainProject.ZuordnungsMethode is MethodePunktbewertung punktbewertung)
                {
                    return punktbewertung.TypeOfFertigungsverfahren !=
                           ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen;
                }
            }

            return false;
        }
        /// <summary>
        /// Same rule as for length dimensions, but it checks the item's AbstandsNennmasz. It is
        /// used for the position-tolerance selection.
        /// </summary>
        private bool CanVisibleDetails_Abstandsmaße(ItemDirektePosTolerierungViewModel item)
        {
            if (item != null
                && _toleranzGruppeAllgemeinToleranzen.HasValue
                && item.AbstandsNennmasz.HasValue
                && _toleranzGruppeAllgemeinToleranzen.HasValue
                && _domainProject.ZuordnungsMethode != null)
            {
                if (_domainProject.ZuordnungsMethode is MethodeZuordnungsHilfen)
                {
                    return true;
                }

                if (_domainProject.ZuordnungsMethode is MethodePunktbewertung methodePunktbewertung)
                {
                    return methodePunktbewertung.TypeOfFertigungsverfahren !=
                           ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen;
                }
            }

            return false;
        }

        public OptimizedObservableCollection<ItemDirektePosTolerierungViewModel> DirektPosTolerierungsItems
        {
            get { return _direktPosTolerierungsItems; }
        }

        /// <summary>
        /// Gives null under Punktbewertung, when no method is set, or when no group has been
        /// chosen. The type checks use exact GetType equality, so a subclass of a listed group also
        /// gives null here, while ContentDependsOnFormmasseGruppe would still match it.
        /// </summary>
        public MethodeZuordnungsHilfen.EFormmasseGruppe? FormmasseGruppe
        {
            get
            {
                if (_domainProject.ZuordnungsMethode == null
                    || _domainProject.ZuordnungsMethode.GetType() == typeof(MethodePunktbewertung))
                {
                    return null;
                }

                var formmasseGruppe = _domainProject.FormMasseGruppe;
                if (formmasseGruppe == null)
                {
                    return null;
                }

                if (formmasseGruppe.GetType() == typeof(FmGruppeAmorpheThermoplaste))
                {
                    return MethodeZuordnungsHilfen.EFormmasseGruppe.AmorpheTp;
                }

                if (formmasseGruppe.GetType() == typeof(FmGruppeTeilkristThermoplaste))
                {
                    return MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp;
                }

                if (formmasseGruppe.GetType() == typeof(FmGruppeWeichelastischeTpUndTpe))
                {
                    return MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe;
                }

                if (formmasseGruppe.GetType() == typeof(FmGruppeLCP))
                {
                    return MethodeZuordnungsHilfen.EFormmasseGruppe.Lcp;
                }

                if (formmasseGruppe.GetType() == typeof(FmGruppeGMT))
                {
                    return MethodeZuordnungsHilfen.EFormmasseGruppe.Gmt;
                }

                if (formmasseGruppe.GetType() == typeof(FmGruppeDuroplaste))
                {
                    return MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste;
                }

                return null;
            }
        }

        /// <summary>
        /// When the value changes, the new series overwrites the chosen series of every length and
        /// position item; profile items are not touched. The results are then recomputed and both
        /// detail flags are re-evaluated. ToList is needed because ForEach is a List&lt;T&gt;
        /// method.
        /// </summary>
        public ItemTolReiheViewModel GlobalTolReiheItem
        {
            get { return _globalTolReiheItem; }
            set
            {
                if (SetField(ref _globalTolReiheItem, value))
                {
                    NennMaßItems.ToList().ForEach(m => m.GewaehlteToleranzreihe = GlobalTolReiheItem);
                    DirektPosTolerierungsItems.ToList().ForEach(m => m.GewaehlteToleranzreihe = GlobalTolReiheItem);
                    UpdateMaßItemsResults();

                    LängenMaßDetailsCanVisible = CanVisibleDetails_Längenmaße(_selectedNennmaßItem);
                    AbstandsMaßDetailsCanVisible = CanVisibleDetails_Abstandsmaße(_selectedAbstandsNennmaßItemPosTolerierung);

                }
            }
        }

        /// <summary>
        /// Gives false if the provider could not be resolved.
        /// </summary>
        public bool IsSoftwareFullVersion
        {
            get { return _demoVersionProvider?.FullVersion ?? false; }
        }

        public List<string> ListeDerEntscheidungen
        {
            get { return _domainProject.GetListeDerEntscheidungen(); }
        }

        /// <summary>
        /// True as soon as any of the three collections holds at least one item.
        /// </summary>
        public bool MaszeErfasst
        {
            get
            {
                return DirektPosTolerierungsItems.Any() || ProfilFormabweichungMaszItems.Any() ||
                       NennMaßItems.Any();
            }
        }

        /// <summary>
        /// Under Punktbewertung with Rotationsformen, only the Normalfertigung series is offered,
        /// as a new filtered list. In every other case the field's own list is returned, not a
        /// copy.
        /// </summary>
        public List<ItemTolReiheViewModel> MoeglicheToleranzreiheViewModelItems
        {
            get
            {
                if (_domainProject.ZuordnungsMethode is MethodePunktbewertung punktbewertung)
                {
                    if (punktbewertung.TypeOfFertigungsverfahren != null
                        && punktbewertung.TypeOfFertigungsverfahren.Value ==
                        ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen)
                    {
                        return _toleranzReiheItemViewmodels
                            .Where(m => m.ToleranzReihe.Typ == ETypeOfToleranzreihe.Normalfertigung)
                            .ToList();
                    }
                }

                return _toleranzReiheItemViewmodels;
            }
        }

        public OptimizedObservableCollection<ItemNennmaßViewModel> NennMaßItems
        {
            get { return _nennMaßItems; }
        }

        public OptimizedObservableCollection<ItemProfilFormAbwViewModel> ProfilFormabweichungMaszItems
        {
            get { return _profilFormabweichungMaszItems; }
        }

        /// <summary>
        /// Rotationsformen rules it out. Both method types otherwise defer to
        /// TolerierungPrinzipiellMöglich. With no method, or with any exception during the check,
        /// the property reports true.
        /// </summary>
        public bool ProfilformTolerierungIstPrinzipiellMöglich
        {
            get
            {
                try
                {
                    if (_domainProject.ZuordnungsMethode is MethodePunktbewertung punktBewertung)
                    {
                        if (punktBewertung.TypeOfFertigungsverfahren != null
                            && punktBewertung.TypeOfFertigungsverfahren.Value ==
                            ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen)
                        {
                            return false;
                        }

                        return TolerierungPrinzipiellMöglich(punktBewertung);
                    }

                    if (_domainProject.ZuordnungsMethode is MethodeZuordnungsHilfen methodeZuordnungshilfen)
                    {
                        return TolerierungPrinzipiellMöglich(methodeZuordnungshilfen);
                    }

                    return true;
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Once all inputs are valid, the first rating must be exactly 1 and the sum of the second
        /// and third ratings must be at most 3. For example, 1, 2 and 1 gives 3 and passes, 1, 2
        /// and 2 gives 4 and fails, and a first rating of 2 fails whatever the other two are.
        /// </summary>
        private bool TolerierungPrinzipiellMöglich(ZuordnungsMethode methode)
        {
            if (methode.AllInputsValid())
            {
                var p1 = methode.BewertungDerFormstoffSteifigkeit();
                var p2 = methode.BewertungRechenwertVerarbeitungsSchwindung();
                var p3 = methode.BewertungSchwindungsunterschiede();

                return p1 == 1 && (p2 + p3) <= 3;
            }

            // ist noch nicht bewertet => die Methode kann also eingeschlagen werden

            return true;
        }


        public DmProject DomainProject
        {
            get { return _domainProject; }
        }

        /// <summary>
        /// The value is stored on the domain project, so it is saved to the file and reset with the
        /// project. Switching protection on never asks for confirmation. Switching it off asks
        /// first, and if the user declines, the stored value stays as it was and no notification is
        /// raised.
        /// </summary>
        public bool ReadOnlyToleranzreihe
        {
            get => DomainProject.ReadOnlyToleranzreihe;
            set
            {
                if (CancelThePropertyChanging(value)) return;
                DomainProject.ReadOnlyToleranzreihe = value;
                NotifyPropertyChanged(m => ReadOnlyToleranzreihe);
            }
        }    

        /// <summary>
        /// Null unless the current method is Punktbewertung.
        /// </summary>
        public MethodePunktbewertung.ESchwindungsUnterschiede? SchwindungsUnterschiede
        {
            get
            {
                if (_domainProject.ZuordnungsMethode is MethodePunktbewertung punktbewertung)
                {
                    return punktbewertung.TypeOfSchwindungsUnterschiede;
                }

                return null;
            }
        }

        /// <summary>
        /// Changing the selection re-evaluates whether the position-tolerance detail panel may be
        /// shown.
        /// </summary>
        public ItemDirektePosTolerierungViewModel SelectedAbstandsNennmaßItemPosTolerierung
        {
            get { return _selectedAbstandsNennmaßItemPosTolerierung; }
            set
            {
                if (SetField(ref _selectedAbstandsNennmaßItemPosTolerierung, value))
                {
                    AbstandsMaßDetailsCanVisible = CanVisibleDetails_Abstandsmaße(_selectedAbstandsNennmaßItemPosTolerierung);
                }
            }
        }

        public ItemProfilFormAbwViewModel SelectedAbstandsNennmaszItemOfProfilFormAbweichung
        {
            get { return _selectedAbstandsNennmaßItemOfProfilFormAbweichung; }
            set
            {
                if (SetField(ref _selectedAbstandsNennmaßItemOfProfilFormAbweichung, value))
                {
                    AbstandsMaßDetailsCanVisible =
                        CanVisibleDetails_Abstandsmaße(_selectedAbstandsNennmaßItemPosTolerierung);
                }
            }
        }

        /// <summary>
        /// True only for Punktbewertung with the process set to Rotationsformen. A null project, a
        /// null method, another method type or an unset process all give false.
        /// </summary>
        public bool SelectedFertigungsVerfahrenIstRotationsformen
        {
            get
            {
                if (_domainProject is {ZuordnungsMethode: MethodePunktbewertung punktbewertung} &&
                    _domainProject.ZuordnungsMethode != null)
                {
                    if (punktbewertung.TypeOfFertigungsverfahren != null)
                    {
                        return punktbewertung.TypeOfFertigungsverfahren.Value ==
                               ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Changing the selection re-evaluates whether the length detail panel may be shown.
        /// </summary>
        public ItemNennmaßViewModel SelectedNennmaßItem
        {
            get { return _selectedNennmaßItem; }
            set
            {
                if (SetField(ref _selectedNennmaßItem, value))
                {
                    LängenMaßDetailsCanVisible = CanVisibleDetails_Längenmaße(_selectedNennmaßItem);
                }
            }
        }

        /// <summary>
        /// Holds either the prompt text or the readable name of the realisable series, as set by
        /// OnRealisierbareTolReiheChanged.
        /// </summary>
        public string TitleOrResultRealisierbareTolreihe
        {
            get => _titleOrResultRealisierbareTolreihe;
            set => SetField(ref _titleOrResultRealisierbareTolreihe, value);
        }

        /// <summary>
        /// A real change makes every item recompute its results against the new group and re-checks
        /// both detail flags. Setting null on a reset or method switch therefore hides both panels.
        /// </summary>
        public int? ToleranzGruppeAllgemeinToleranzen
        {
            get { return _toleranzGruppeAllgemeinToleranzen; }
            set
            {
                if (SetField(ref _toleranzGruppeAllgemeinToleranzen, value))
                {
                    UpdateMaßItemsResults();
                    LängenMaßDetailsCanVisible = CanVisibleDetails_Längenmaße(_selectedNennmaßItem);
                    AbstandsMaßDetailsCanVisible =
                        CanVisibleDetails_Abstandsmaße(_selectedAbstandsNennmaßItemPosTolerierung);
                }
            }
        }

        /// <summary>
        /// Null unless the current method is Punktbewertung.
        /// </summary>
        public MethodePunktbewertung.EVerarbeitungsSchwindung? VerarbeitungsSchwindung
        {
            get
            {
                if (_domainProject.ZuordnungsMethode is MethodePunktbewertung punktbewertung)
                {
                    return punktbewertung.RangeOfVerarbeitungsSchwindung;
                }

                return null;
            }
        }

        /// <summary>
        /// Any method other than Punktbewertung, including no method at all, is shown as
        /// Zuordnungshilfen.
        /// </summary>
        public string ZuordnungsMethodeAsText
        {
            get
            {
                if (_domainProject.ZuordnungsMethode is MethodePunktbewertung)
                {
                    return Resources.Punktbewertung;
                }

                return Resources.Zuordnungshilfen;
            }
        }


        /// <summary>
        /// The getter never gives null. A missing method reads as
        /// MittelsZuordnungsHilfeAusDinIso20457.
        /// </summary>
        public ETypeOfBewertungsMethode_ABF? SelectedBewertungsMethode
        {
            get
            {
                return _domainProject.ZuordnungsMethode is MethodePunktbewertung
                    ? ETypeOfBewertungsMethode_ABF.NachDinIso20457
                    : ETypeOfBewertungsMethode_ABF.MittelsZuordnungsHilfeAusDinIso20457;
            }
            set
            {
                var selectedMethod = _domainProject.ZuordnungsMethode is MethodePunktbewertung
                    ? ETypeOfBewertungsMethode_ABF.NachDinIso20457
                    : ETypeOfBewertungsMethode_ABF.MittelsZuordnungsHilfeAusDinIso20457;
                // The null check forces a new method when none exists. For example, after
                // ResetDataForNewProject the getter reports Zuordnungshilfe, yet selecting
                // Zuordnungshilfe still creates a MethodeZuordnungsHilfen.
                if (value == selectedMethod && _domainProject.ZuordnungsMethode != null)
                {
                    return;
                }

                // Only NachDinIso20457 creates a MethodePunktbewertung. Every other value creates
                // MethodeZuordnungsHilfen.
                _domainProject.ZuordnungsMethode = value == ETypeOfBewertungsMethode_ABF.NachDinIso20457
                    ? new MethodePunktbewertung()
                    : (ZuordnungsMethode)new MethodeZuordnungsHilfen();

                // A switch discards the computed group and the points text. Through the group
                // setter, this also recomputes all items and hides the detail panels.
                ToleranzGruppeAllgemeinToleranzen = null;
                PunkteBewertungText = null;

                // Builds the view and view model that match the new method, and announces the
                // changed content.
                InitBewertungsMethodeContentControl(value);
                OnPropertyChanged(nameof(SelectedBewertungsMethode));
            }
        }


        public string ProjectFilePath
        {
            get => _projectFilePath;
            set => SetField(ref _projectFilePath , value);
        }

        public string PunkteBewertungText
        {
            get => _punkteBewertungText;
            set => SetField(ref _punkteBewertungText, value);
        }

        #region Methods

        /// <summary>
        /// Each item of all three collections recomputes its possible values from its own nominal
        /// dimension, and the out result is discarded. It is called after a change of group,
        /// series, norm or project.
        /// </summary>
        private void UpdateMaßItemsResults()
        {
            NennMaßItems.ToList()
                .ForEach(m => { m.UpdateMöglicheWerte<ItemNennmaßViewModel>(m.NennMaß, out var _); });
            DirektPosTolerierungsItems.ToList()
                .ForEach(m => { m.UpdateMöglicheWerte<ItemDirektePosTolerierungViewModel>(m.AbstandsNennmasz, out var _); });
            ProfilFormabweichungMaszItems.ToList()
                .ForEach(m => { m.UpdateMöglicheWerte<ItemProfilFormAbwViewModel>(m.AbstandsNennmaß, out var _); });
        }

        /// <summary>
        /// Builds the view and its view model for a given method. For null it instead detaches and
        /// drops the current view and returns null. NewProject and LoadTheProject use the returned
        /// view model directly, and they always pass a non-null method.
        /// </summary>
        private BewertungsMethodeEditViewModel InitBewertungsMethodeContentControl(
            ETypeOfBewertungsMethode_ABF? bewertungsMethode)
        {
            BewertungsMethodeEditViewModel methodeEditViewModel = null;

            if (ETypeOfBewertungsMethode_ABF.NachDinIso20457 == bewertungsMethode)
            {
                methodeEditViewModel = CreateViewAndViewModel_BewertungsMethode(true);
            }
            else if (ETypeOfBewertungsMethode_ABF.MittelsZuordnungsHilfeAusDinIso20457 == bewertungsMethode)
            {
                methodeEditViewModel = CreateViewAndViewModel_BewertungsMethode(false);
            }
            else
            {
                if (_bewertungsmethodeContent != null)
                {
                    _bewertungsmethodeContent.DataContext = null;
                    _bewertungsmethodeContent = null;
                }
            }

            // The dependent properties are raised after the content is replaced, so bindings read
            // the state of the new method.
            NotifyPropertyChangesOfDependendProperties();
            OnPropertyChanged(nameof(BewertungsmethodeContent));
            OnPropertyChanged(nameof(SelectedBewertungsMethode));

            return methodeEditViewModel;
        }

        /// <summary>
        /// Runs on every licence check. The series list is cleared before the four series are
        /// added, and the -=/+= pairs keep a collection handler from being attached twice.
        /// </summary>
        public void Init(string softwareName)
        {
            _softwareName = softwareName;

            // default method
            _domainProject.ZuordnungsMethode = new MethodePunktbewertung();
            _nennMaßItems.CollectionChanged -= LängenMaßItems_CollectionChanged;
            _nennMaßItems.CollectionChanged += LängenMaßItems_CollectionChanged;
            _direktPosTolerierungsItems.CollectionChanged -= AbstandsNennmaszItems_CollectionChanged;
            _direktPosTolerierungsItems.CollectionChanged += AbstandsNennmaszItems_CollectionChanged;
            _profilFormabweichungMaszItems.CollectionChanged -= ProfilFormabweichungMaßItems_CollectionChanged;
            _profilFormabweichungMaszItems.CollectionChanged += ProfilFormabweichungMaßItems_CollectionChanged;

            _toleranzReiheItemViewmodels.Clear();
            _toleranzReiheItemViewmodels.Add(new ItemTolReiheViewModel
            {
                ToleranzReihe = new ToleranzReihe { Typ = ETypeOfToleranzreihe.Normalfertigung }
            });
            _toleranzReiheItemViewmodels.Add(new ItemTolReiheViewModel
            {
                ToleranzReihe = new ToleranzReihe { Typ = ETypeOfToleranzreihe.Genaufertigung }
            });
            _toleranzReiheItemViewmodels.Add(new ItemTolReiheViewModel
            {
                ToleranzReihe = new ToleranzReihe { Typ = ETypeOfToleranzreihe.Praezisionsfertigung }
            });
            _toleranzReiheItemViewmodels.Add(new ItemTolReiheViewModel
            {
                ToleranzReihe = new ToleranzReihe { Typ = ETypeOfToleranzreihe.PraezisionsSonderfertigung }
            });

            // The logger is resolved here rather than in the constructor. Until this line runs,
            // each _loggingService?.Error call is skipped.
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();

            // Creates the Punktbewertung view that later calls to NewProject and LoadTheProject
            // rely on, because both set its DataContext.
            InitBewertungsMethodeContentControl(ETypeOfBewertungsMethode_ABF.NachDinIso20457);
            // On a repeated Init the list holds new series objects, so this assignment is a real
            // change and the setter re-applies the series to the existing items.
            GlobalTolReiheItem = _toleranzReiheItemViewmodels.Single(m =>
                m.ToleranzReihe.Typ.Equals(ETypeOfToleranzreihe.Normalfertigung));
        }

        /// <summary>
        /// Resets the current project, then maps the loaded data into the single shared DmProject
        /// instead of replacing it, so bindings to DomainProject stay valid. A file that gives no
        /// project returns null and leaves the open project as it is.
        /// </summary>
        public DmProject LoadTheProject(string filePath, out string dataVersion)
        {
            // Read errors are not caught here and reach the caller.
            var json = System.IO.File.ReadAllText(filePath);
            // A trial read before the reset; its items are cleared by the reset and read again below.
            if (LoadDataFromDataContainer(json, out dataVersion) == null)
                return null;

            // The reset empties the collections, sets the method to null and clears the path, so
            // everything after this line rebuilds the project state.
            ResetDataForNewProject();
            NotifyPropertyChanged(m => DomainProject);
            // Detaches the old method view before a new one is built. Init must have run, or this
            // field is null.
            _bewertungsmethodeContent.DataContext = null;

            // Set after the reset, because the reset sets the path back to null.
            ProjectFilePath = filePath;

            // This second read refills the now-empty collections from the same JSON that already
            // parsed in the trial read.
            var loadedProject = LoadDataFromDataContainer(json, out dataVersion);
            var mapper = new DataMapper();

            var selectedMethod = loadedProject.ZuordnungsMethode is MethodePunktbewertung
                ? ETypeOfBewertungsMethode_ABF.NachDinIso20457
                : ETypeOfBewertungsMethode_ABF.MittelsZuordnungsHilfeAusDinIso20457;

            // A fresh method of the loaded type is put on the shared project before mapping. The
            // loaded inputs reach it later through the edit view model's parameters.
            _domainProject.ZuordnungsMethode = loadedProject.ZuordnungsMethode is MethodePunktbewertung
                ? new MethodePunktbewertung()
                : (ZuordnungsMethode)new MethodeZuordnungsHilfen();

            mapper.MapDataContainerProjectToProject(loadedProject, ref _domainProject);

            // PublishResultOfRealisierbareTolReihe dereferences the decisions, so a file without
            // decisions gets an empty set here.
            if (_domainProject.EntscheidungenRealisierbareTolReihe == null)
            {
                _domainProject.EntscheidungenRealisierbareTolReihe = new EntscheidungenRealisierbareTolReihe();
            }

            PublishResultOfRealisierbareTolReihe();

            // Builds the view for the loaded method. Its view model then receives the loaded
            // inputs in the branch below.
            var methodeEditViewModel = InitBewertungsMethodeContentControl(selectedMethod);

            // Punktbewertung inputs are copied into the view model's parameters and from there
            // into its own members. For Zuordnungshilfen, the loaded group is passed to the view
            // model instead.
            if (loadedProject.ZuordnungsMethode is MethodePunktbewertung)
            {
                mapper.MapBewertungsMethode(loadedProject.ZuordnungsMethode as MethodePunktbewertung,
                    methodeEditViewModel.ParamsPunktbewertung);
                methodeEditViewModel.MapToViewModelMembers_ParameterPunktbewertung();
            }
            else
            {
                methodeEditViewModel.MapToViewModel_FormmasseGruppe(_domainProject.FormMasseGruppe);
            }

            NotifyPropertyChangesOfDependendProperties();
            UpdateMaßItemsResults();

            // Raised a second time after mapping, so bindings on DomainProject read the loaded
            // values and not the values from the reset.
            NotifyPropertyChanged(m => DomainProject);

            // Tells other parts of the UI which file was opened.
            _eventAggregator.GetEvent<DinIsoProjectLoadedEvent>()?.Publish(filePath);

            return DomainProject;
        }

        /// <summary>
        /// Starts an empty project with Punktbewertung as the method. It needs Init to have run,
        /// because it sets the DataContext of the current method view.
        /// </summary>
        public void NewProject()
        {
            ResetDataForNewProject();
            _bewertungsmethodeContent.DataContext = null;
            _domainProject.ZuordnungsMethode = new MethodePunktbewertung();

            var methodeEditViewModel =
                InitBewertungsMethodeContentControl(ETypeOfBewertungsMethode_ABF.NachDinIso20457);

            var mapper = new DataMapper();
            // Copies the fresh method's inputs into the new view model's parameters, so the view
            // starts from that method's values.
            mapper.MapBewertungsMethode(_domainProject.ZuordnungsMethode as MethodePunktbewertung,
                methodeEditViewModel.ParamsPunktbewertung);

            NotifyPropertyChanged(m => DomainProject);
            NotifyPropertyChangesOfDependendProperties();
            UpdateMaßItemsResults();

            // Publishes the state of the decisions after the reset, which refreshes the title text
            // through OnRealisierbareTolReiheChanged.
            PublishResultOfRealisierbareTolReihe();
        }


        /// <summary>
        /// Writes a version "3.2" container. Items are stored as anonymous objects whose property
        /// names must match the keys read in LoadDataFromDataContainer. Errors are logged and shown,
        /// and the path is then left unchanged.
        /// </summary>
        public void SaveProjectData(string filePath, DmProject project)
        {
            try
            {
                var dataContainer = new DataContainerTaldeVan();
                // LoadDataFromDataContainer parses this value as a number. Files with 3.1 or lower
                // store the length under "Nennmasz", and newer ones store it under "LängenMaß".
                dataContainer.DataVersion = "3.2";
                dataContainer.ProjektBearbeiter = project.Bearbeiter;
                dataContainer.ProjektBeschreibung = project.Beschreibung;
                dataContainer.ProjektName = project.Name;
                dataContainer.Formmasse = project.Formmasse;
                dataContainer.SaveDateTime = DateTime.Now;
                dataContainer.ReadOnlyToleranzreihe = project.ReadOnlyToleranzreihe;

                // A missing series is stored as a null Typ. On loading, a null Typ matches no
                // series, so the item comes back with no series selected.
                dataContainer.NennMaszItems= NennMaßItems.Select(x=> (object) new
                {
                    ErforderlicherWertFunktionsmasz = x.ErforderlichesMaß,
                    x.Bemerkungen,
                    x.IsWerkzeuggebunden,
                    Typ = x.GewaehlteToleranzreihe?.ToleranzReihe.Typ,
                    x.IsWanddickenMasz,
                    LängenMaß = x.NennMaß
                }).ToList();

                dataContainer.DirektPosTolerierungsItems = DirektPosTolerierungsItems.Select(x => (object) new
                {
                    ErforderlicherWertFunktionsmasz = x.ErforderlichesMaß,
                    x.Bemerkungen,
                    x.IsWerkzeuggebunden,
                    Typ = x.GewaehlteToleranzreihe?.ToleranzReihe.Typ,
                    x.AbstandsNennmasz
                }).ToList();

                // The key FlaechenFormToleranz is written without an umlaut, and the loader reads
                // that same spelling.
                dataContainer.ProfilFormAbweichungItems = ProfilFormabweichungMaszItems.Select(x => (object) new
                {
                    AbstandsNennmasz = x.AbstandsNennmaß,
                    x.Bemerkungen,
                    FlaechenFormToleranz = x.FlächenFormToleranz
                }).ToList();

                // This flag decides which input block is stored and how the file is loaded back.
                var isMethodePunktbewertung = project.ZuordnungsMethode is MethodePunktbewertung;
                dataContainer.MethodePunktbewertung = isMethodePunktbewertung;
                if (isMethodePunktbewertung)
                {
                    // Only these four named inputs are stored. The loader reads them back under
                    // the same names.
                    dataContainer.PunktbewertungInputs = project.ZuordnungsMethode.Inputs(
                        nameof(MethodePunktbewertung.TypeOfFertigungsverfahren),
                        nameof(MethodePunktbewertung.TypeOfFormstoffSteifigkeit),
                        nameof(MethodePunktbewertung.RangeOfVerarbeitungsSchwindung),
                        nameof(MethodePunktbewertung.TypeOfSchwindungsUnterschiede)
                    );
                }
                else
                {
                    if (project.ZuordnungsMethode is MethodeZuordnungsHilfen methodeZuordnungsHilfen)
                    {
                        // A Zuordnungshilfe project with no chosen group writes neither the group
                        // type nor the group inputs.
                        if (methodeZuordnungsHilfen.FormMasseGruppe != null)
                        {
                            dataContainer.FormmasseGruppeZuordnungsHilfe =
                                methodeZuordnungsHilfen.FormMasseGruppe.TypeOfFormmasseGruppe;
                            dataContainer.FormmasseGruppeInputs =
                                methodeZuordnungsHilfen.FormMasseGruppe.GetInputs();
                        }
                    }
                }

                dataContainer.EntscheidungenRealisierbareTolReihe = project.EntscheidungenRealisierbareTolReihe;

                // With these settings the JSON also carries reference ids for repeated objects.
                var dataAsJson = JsonConvert.SerializeObject(dataContainer, Formatting.Indented, _jsonSettings);

                System.IO.File.WriteAllText(filePath, dataAsJson);
                // The field is assigned directly, so ProjectFilePath raises no change
                // notification. This line is reached only after the write succeeds.
                _projectFilePath = filePath;
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(),
                    MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
                // The exception is shown to the user and not rethrown, so callers such as
                // SaveProjectAs cannot tell whether the save failed.
                MessageBox.Show(e.Message, Resources.FehlerBeimSpeichern, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Eventhandling

        /// <summary>
        /// Only NewItems[0] is handled, so an Add event that carries several items sets the global
        /// series on the first one alone.
        /// </summary>
        private void AbstandsNennmaszItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems[0] is ItemDirektePosTolerierungViewModel item)
                {
                    item.GewaehlteToleranzreihe = GlobalTolReiheItem;
                }
            }
        }

        /// <summary>
        /// Returns true when the change should be cancelled. Enabling protection passes straight
        /// through. Disabling asks the user with No as the default, and any answer other than Yes,
        /// including closing the box, cancels the change.
        /// </summary>
        private bool CancelThePropertyChanging(bool readOnlyToleranzreihe)
        {
            if (readOnlyToleranzreihe)
            {
                return false;
            }

            switch (MessageBox.Show(Resources.BearbeitenToleranzreiheWiederZulassen,
                Resources.EditierschutzAufheben, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No))
            {
                case MessageBoxResult.Yes:
                    return false;
                default:
                    return true;
            }
        }

        private void CmdDeleteAbstandsNennmaszItem_Executed(object obj)
        {
            // A parameter of another type becomes null through `as`, so the call then asks the
            // collection to remove null.
            DirektPosTolerierungsItems.Remove(obj as ItemDirektePosTolerierungViewModel);
        }

        private void CmdDeleteItemForProfilFormAbweichung_Executed(object obj)
        {
            ProfilFormabweichungMaszItems.Remove(obj as ItemProfilFormAbwViewModel);
        }

        private void CmdDeleteNennmaszItem_Executed(object obj)
        {
            NennMaßItems.Remove(obj as ItemNennmaßViewModel);
        }

        /// <summary>
        /// The parameter is unboxed as an int, so any other type throws an exception. The value 1
        /// builds a new position-tolerance view bound to this object. Every value refreshes the
        /// list of possible series.
        /// </summary>
        private void CmdMaszeKontextChanged_Executed(object parameter)
        {
            if ((int)parameter == 1)
            {
                ContentDirektePositionsTolerierung = new DirektePosTolerierungView
                {
                    DataContext = this
                };
            }

            NotifyPropertyChanged(m => MoeglicheToleranzreiheViewModelItems);
        }

        /// <summary>
        /// A JSON round trip gives the preview its own copy of the project, so later edits do not
        /// change what is printed. TypeNameHandling.Auto writes type names where the runtime type
        /// differs from the declared one, so derived method and group types are restored. Errors
        /// are only logged.
        /// </summary>
        public void PrintPreview()
        {
            try
            {
                var jsonSettings = new JsonSerializerSettings
                {
                    PreserveReferencesHandling = PreserveReferencesHandling.All,
                    TypeNameHandling = TypeNameHandling.Auto
                };
                var json = JsonConvert.SerializeObject(_domainProject, jsonSettings);
                var printClone = JsonConvert.DeserializeObject<DmProject>(json, jsonSettings);

                // The preview receives the norm from the user settings, the software name from
                // Init, the copied project, the current path and the current title text.
                var vm = new PrintPreviewViewModel(
                    UserSettingsProvider.GetValue(UserSettingsProvider.KEY_TALDEVAN_NORM),
                    _softwareName,
                    printClone,
                    _projectFilePath,
                    _titleOrResultRealisierbareTolreihe);
                // The window is owned by the main window, uses its language and is shown modally.
                var window = new PrintPreviewWindow
                {
                    Owner = System.Windows.Application.Current.MainWindow,
                    Language = System.Windows.Application.Current.MainWindow?.Language,
                    DataContext = vm
                };

                window.ShowDialog();
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            }
        }

        private bool CmdRealisierbareTolReihe_CanExecuted(object obj)
        {
            return GuiManagerDinIso.Instance.CmdRealisierbareTolReiheCanExecuted(obj);
        }

        private void CmdRealisierbareTolReihe_Executed(object obj)
        {
            GuiManagerDinIso.Instance.CmdRealisierbareTolReiheExecuted(obj);
        }

        public void SaveProjectAs(string filePath)
        {
            SaveProjectData(filePath, DomainProject);
        }

        /// <summary>
        /// A null parameter becomes an empty string, which makes Enum.Parse throw. The cast also
        /// throws if the current method is not Punktbewertung. Choosing Rotationsformen forces
        /// Normalfertigung as the global series, and the series setter then applies it to all
        /// length and position items.
        /// </summary>
        private void CmdSelectFertigungsVerfahrenPunktBewertung_Executed(object parameter)
        {
            var fertigungsVerfahren =
                (ZuordnungsMethode.EFertigungsVerfahren)Enum.Parse(
                    typeof(ZuordnungsMethode.EFertigungsVerfahren), parameter as string ?? string.Empty);

            ((MethodePunktbewertung)_domainProject.ZuordnungsMethode).TypeOfFertigungsverfahren =
                fertigungsVerfahren;

            NotifyPropertyChanged(m => MoeglicheToleranzreiheViewModelItems);

            if (fertigungsVerfahren == ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen)
            {
                GlobalTolReiheItem =
                    _toleranzReiheItemViewmodels.Single(m =>
                        m.ToleranzReihe.Typ.Equals(ETypeOfToleranzreihe.Normalfertigung));
            }
        }

        /// <summary>
        /// The group is replaced only when the parsed type differs from the current one, so
        /// choosing the same group again keeps its inputs. A new group starts from a freshly
        /// created instance. Parse errors are logged and leave the project unchanged.
        /// </summary>
        private void CmdSelectFormmasseGruppe_Executed(object parameter)
        {
            try
            {
                var formmasseGroupe =
                    (MethodeZuordnungsHilfen.EFormmasseGruppe)Enum.Parse(
                        typeof(MethodeZuordnungsHilfen.EFormmasseGruppe), parameter as string ?? string.Empty);

                if (_domainProject.TypeOfFormmasseGruppe != formmasseGroupe)
                {
                    _domainProject.FormMasseGruppe = TaldeVan.Domain.FormmasseGruppe.CreateInstance(formmasseGroupe);

                    OnPropertyChanged(nameof(FormmasseGruppe));
                    OnPropertyChanged(nameof(ContentDependsOnFormmasseGruppe));

                    LängenMaßDetailsCanVisible = CanVisibleDetails_Längenmaße(_selectedNennmaßItem);
                }
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// This parses the name and sets it on the Punktbewertung method, with no notification
        /// here. It throws if the parameter is not a valid name or if the method is of another
        /// type.
        /// </summary>
        private void CmdSelectFormstoffsteifigkeit_Executed(object parameter)
        {
            ((MethodePunktbewertung)_domainProject.ZuordnungsMethode).TypeOfFormstoffSteifigkeit =
                (MethodePunktbewertung.EFormstoffSteifigkeit)Enum.Parse(
                    typeof(MethodePunktbewertung.EFormstoffSteifigkeit), parameter as string ?? string.Empty);
        }

        /// <summary>
        /// Follows the same parse-and-cast pattern as the Formstoffsteifigkeit handler, with the
        /// same failure cases.
        /// </summary>
        private void CmdSelectSchwindungsUnterschiede_Executed(object parameter)
        {
            ((MethodePunktbewertung)_domainProject.ZuordnungsMethode).TypeOfSchwindungsUnterschiede =
                (MethodePunktbewertung.ESchwindungsUnterschiede)Enum.Parse(
                    typeof(MethodePunktbewertung.ESchwindungsUnterschiede), parameter as string ?? string.Empty);
        }

        /// <summary>
        /// Follows the same parse-and-cast pattern, and sets the range of the processing shrinkage.
        /// </summary>
        private void CmdSelectVerarbeitungsSchwindung_Executed(object parameter)
        {
            ((MethodePunktbewertung)_domainProject.ZuordnungsMethode).RangeOfVerarbeitungsSchwindung =
                (MethodePunktbewertung.EVerarbeitungsSchwindung)Enum.Parse(
                    typeof(MethodePunktbewertung.EVerarbeitungsSchwindung),
                    parameter as string ?? string.Empty);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each call creates a new view model and a new view and makes that view the current method
        /// content. Edits raise PropertyChanged, which copies the parameters into the domain
        /// method. The two callbacks compute the tolerance group when the view asks for it.
        /// </summary>
        private BewertungsMethodeEditViewModel CreateViewAndViewModel_BewertungsMethode(bool methodePunktBewertung)
        {
            var methodeEditViewModel = new BewertungsMethodeEditViewModel();
            methodeEditViewModel.PropertyChanged -= (sender, e) =>
            {
                // event raised when a property change
                DataMapper.MapFromPayloadData(methodeEditViewModel.ParamsPunktbewertung,
                    _domainProject.ZuordnungsMethode);
                NotifyPropertyChangesOfDependendProperties();
            };
            // On every property change the parameters are copied into the current domain method
            // before the dependent properties are raised, so those properties read the updated
            // inputs.
            methodeEditViewModel.PropertyChanged += (sender, e) =>
            {
                // event raised when a property change
                DataMapper.MapFromPayloadData(methodeEditViewModel.ParamsPunktbewertung,
                    _domainProject.ZuordnungsMethode);
                NotifyPropertyChangesOfDependendProperties();

                // The process chosen in the method view goes through the command, which refreshes
                // the series list and holds rotational moulding to the normal series.
                if (e.PropertyName == nameof(BewertungsMethodeEditViewModel.FertigungsVerfahren)
                    && methodeEditViewModel.FertigungsVerfahren != null)
                {
                    CmdSelectFertigungsVerfahrenPunktBewertung.Execute(methodeEditViewModel.FertigungsVerfahren.ToString());
                }
            };

            // The callback returns the computed group to the view model. Because the group is
            // assigned through the property setter, it also recomputes every item and the detail
            // flags.
            methodeEditViewModel.OnGetToleranzGruppe_Punktbewertung +=
                paramsPunktbewertung =>
                {
                    DataMapper.MapFromPayloadData(paramsPunktbewertung, _domainProject.ZuordnungsMethode);

                    ToleranzGruppeAllgemeinToleranzen = DinIso20457.GetToleranzGruppe(paramsPunktbewertung,
                        out var p1,
                        out var p2, out var p3, out var p4);

                    PunkteBewertungText = GetPunkteBewertungText(p1, p2, p3, p4);

                    NotifyPropertyChangesOfDependendProperties();
                    return ToleranzGruppeAllgemeinToleranzen;
                };

            // The group object is stored on the project before the computation, so FormmasseGruppe
            // and the group-dependent content already reflect it.
            methodeEditViewModel.OnGetToleranzGruppe_ZuordnungsHilfe +=
                dinIso20457FormmasseGruppe =>
                {
                    _domainProject.FormMasseGruppe = dinIso20457FormmasseGruppe;

                    ToleranzGruppeAllgemeinToleranzen = DinIso20457.GetToleranzGruppe(dinIso20457FormmasseGruppe,
                        out var p1, out var p2, out var p3, out var p4);

                    PunkteBewertungText = GetPunkteBewertungText(p1, p2, p3, p4);

                    NotifyPropertyChangesOfDependendProperties();

                    return ToleranzGruppeAllgemeinToleranzen;
                };


            // HaveToShowTheResult is set to false on both view types.
            if (methodePunktBewertung)
            {
                _bewertungsmethodeContent = new MethodePunktbewertungView {HaveToShowTheResult = false};
            }
            else
            {
                _bewertungsmethodeContent = new MethodeZuordnungshilfeView
                {
                    HaveToShowTheResult = false,
                    Orientation = System.Windows.Controls.Orientation.Vertical
                };
            }

            OnPropertyChanged(nameof(BewertungsmethodeContent));

            _bewertungsmethodeContent.DataContext = null;
            // The view gets its data context only after the change of BewertungsmethodeContent has
            // been announced.
            _bewertungsmethodeContent.DataContext = methodeEditViewModel;

            return methodeEditViewModel;
        }

        /// <summary>
        /// The resource format takes four placeholders, and string.Format writes a null value as
        /// empty text. Punktbewertung uses one format, and every other method uses the
        /// Zuordnungshilfen format.
        /// </summary>
        private string GetPunkteBewertungText(int? p1, int? p2, int? p3, int? p4)
        {
            if (_domainProject.ZuordnungsMethode is MethodePunktbewertung)
            {
                return string.Format(Resources.PunkteEinzelbewertung_nach_DIN_ISO_20457_P1P2P3P4, p1, p2, p3, p4);
            }

            return string.Format(Resources.Punkte_Einzelbewertung_mittels__Zuordnungshilfen___P1P2P3P4, p1, p2, p3, p4);
        }

        /// <summary>
        /// Returns null for any value that is not one of the four listed series.
        /// </summary>
        private string GetTolReiheAsReadableText(ETypeOfToleranzreihe toleranzreihe)
        {
            switch (toleranzreihe)
            {
                case ETypeOfToleranzreihe.Genaufertigung:
                    return Resources.Genaufertigung;
                case ETypeOfToleranzreihe.Normalfertigung:
                    return Resources.Normalfertigung;
                case ETypeOfToleranzreihe.Praezisionsfertigung:
                    return Resources.Praezisionsfertigung;
                case ETypeOfToleranzreihe.PraezisionsSonderfertigung:
                    return Resources.PraezisionsSonderfertigung;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Rebuilds a project from saved JSON and fills the three item collections as a side
        /// effect. Any failure is logged and yields null, and the items added before the failure
        /// are removed again.
        /// </summary>
        private DmProject LoadDataFromDataContainer(string dataAsJson, out string dataVersion)
        {
            dataVersion = null;

            var project = new DmProject();
            // The collection sizes are recorded before anything is added, so the catch block can
            // remove exactly the items this call appended.
            var counts = new[] { NennMaßItems.Count, DirektPosTolerierungsItems.Count, ProfilFormabweichungMaszItems.Count };
            try
            {
                var data = JsonConvert.DeserializeObject<DataContainerTaldeVan>(dataAsJson);
                dataVersion = data.DataVersion;

                // Parsing with the "en" culture reads "3.2" with a decimal point whatever the UI
                // culture is. A null version converts to 0 and is therefore treated as 3.1 or
                // older.
                var dataVersionNumber = Convert.ToDouble(dataVersion, new CultureInfo("en"));

                project.Beschreibung = data.ProjektBeschreibung;
                project.Name = data.ProjektName;
                project.Bearbeiter = data.ProjektBearbeiter;
                project.Formmasse = data.Formmasse;
                project.LetzteBearbeitung = data.SaveDateTime;
                project.ReadOnlyToleranzreihe = data.ReadOnlyToleranzreihe;

                // Each entry deserialized as object arrives as a JObject. A missing list or an
                // entry that is not an object throws, and the whole read then fails and returns
                // null.
                foreach (JObject dataContainerNennMaszItem in data.NennMaszItems)
                {
                    var item = new ItemNennmaßViewModel();
                    // The item is added before its fields are filled, so the collection handler
                    // first gives it the global series. The stored series then overwrites that,
                    // and a missing Typ leaves the item with no series.
                    NennMaßItems.Add(item);
                    item.ErforderlichesMaß = dataContainerNennMaszItem["ErforderlicherWertFunktionsmasz"]?.Value<double?>();
                    item.Bemerkungen = dataContainerNennMaszItem["Bemerkungen"]?.Value<string>();
                    item.IsWerkzeuggebunden =
                        dataContainerNennMaszItem["IsWerkzeuggebunden"]?.Value<bool>() ?? false;
                    // The stored integer is cast to the enum and compared with each series' Typ,
                    // so a value that matches no series leaves the item with no series.
                    item.GewaehlteToleranzreihe = _toleranzReiheItemViewmodels.SingleOrDefault(m =>
                        m.ToleranzReihe.Typ ==
                        (ETypeOfToleranzreihe?)dataContainerNennMaszItem["Typ"]?.Value<int?>());
                    item.IsWanddickenMasz = dataContainerNennMaszItem["IsWanddickenMasz"]?.Value<bool>() ?? false;
                    // For example, version "3.1" gives 3.1 and reads the "Nennmasz" key, while
                    // "3.2" gives 3.2 and reads "LängenMaß".
                    item.NennMaß = dataVersionNumber <= 3.1 ? dataContainerNennMaszItem["Nennmasz"]?.Value<double?>() : dataContainerNennMaszItem["LängenMaß"]?.Value<double?>();
                }

                foreach (JObject jsonObj in data.DirektPosTolerierungsItems)
                {
                    var item = new ItemDirektePosTolerierungViewModel();
                    DirektPosTolerierungsItems.Add(item);
                    item.ErforderlichesMaß = jsonObj["ErforderlicherWertFunktionsmasz"]?.Value<double?>();
                    item.Bemerkungen = jsonObj["Bemerkungen"]?.Value<string>();
                    item.IsWerkzeuggebunden = jsonObj["IsWerkzeuggebunden"]?.Value<bool>() ?? false;
                    item.GewaehlteToleranzreihe = _toleranzReiheItemViewmodels.SingleOrDefault(m =>
                        m.ToleranzReihe.Typ == (ETypeOfToleranzreihe?)jsonObj["Typ"]?.Value<int?>());
                    item.AbstandsNennmasz = jsonObj["AbstandsNennmasz"]?.Value<double?>();
                }

                foreach (JObject jsonObj in data.ProfilFormAbweichungItems)
                {
                    var item = new ItemProfilFormAbwViewModel();
                    // On add, the collection handler sets FlächenFormToleranz to true. The stored
                    // value then replaces it, and a missing key ends up as false.
                    ProfilFormabweichungMaszItems.Add(item);
                    item.AbstandsNennmaß = jsonObj["AbstandsNennmasz"]?.Value<double?>();
                    item.Bemerkungen = jsonObj["Bemerkungen"]?.Value<string>();
                    item.FlächenFormToleranz = jsonObj["FlaechenFormToleranz"]?.Value<bool>() ?? false;
                }

                if (data.MethodePunktbewertung)
                {
                    var zuordnungsMethode = new MethodePunktbewertung();
                    // The input names used here match the nameof values that SaveProjectData
                    // writes.
                    zuordnungsMethode.TypeOfFertigungsverfahren =
                        DomainModelBase.ExtractInputsData<ZuordnungsMethode.EFertigungsVerfahren?>(
                            data.PunktbewertungInputs, "TypeOfFertigungsverfahren");
                    zuordnungsMethode.TypeOfFormstoffSteifigkeit =
                        DomainModelBase.ExtractInputsData<MethodePunktbewertung.EFormstoffSteifigkeit?>(
                            data.PunktbewertungInputs, "TypeOfFormstoffSteifigkeit");
                    zuordnungsMethode.RangeOfVerarbeitungsSchwindung =
                        DomainModelBase.ExtractInputsData<MethodePunktbewertung.EVerarbeitungsSchwindung?>(
                            data.PunktbewertungInputs, "RangeOfVerarbeitungsSchwindung");
                    zuordnungsMethode.TypeOfSchwindungsUnterschiede =
                        DomainModelBase.ExtractInputsData<MethodePunktbewertung.ESchwindungsUnterschiede?>(
                            data.PunktbewertungInputs, "TypeOfSchwindungsUnterschiede");

                    // The demo provider receives the method by ref and may change it before it is
                    // stored on the project.
                    _demoVersionProvider.SetDemoVersionForPunktbewertung(ref zuordnungsMethode);

                    project.ZuordnungsMethode = zuordnungsMethode;
                }
                else
                {
                    var zuordnungsHilfe = new MethodeZuordnungsHilfen();
                    project.ZuordnungsMethode = zuordnungsHilfe;
                    // The group type comes from the stored value. The provider may replace the
                    // group by ref, and if it sets the group to null, the method keeps no group
                    // and the stored group inputs are not applied.
                    var formmasseGroupe = TaldeVan.Domain.FormmasseGruppe.CreateInstance(data.FormmasseGruppeZuordnungsHilfe);
                    if (formmasseGroupe != null)
                    {
                        _demoVersionProvider.SetDemoVersionForFormmasseGruppe(ref formmasseGroupe);
                        if (formmasseGroupe != null)
                        {
                            zuordnungsHilfe.FormMasseGruppe = formmasseGroupe;
                            formmasseGroupe.SetInputs(data.FormmasseGruppeInputs);
                        }
                    }
                }

                project.EntscheidungenRealisierbareTolReihe = data.EntscheidungenRealisierbareTolReihe;

                return project;
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(),
                    MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
                while (NennMaßItems.Count > counts[0]) NennMaßItems.RemoveAt(counts[0]);
                while (DirektPosTolerierungsItems.Count > counts[1]) DirektPosTolerierungsItems.RemoveAt(counts[1]);
                while (ProfilFormabweichungMaszItems.Count > counts[2]) ProfilFormabweichungMaszItems.RemoveAt(counts[2]);

                return null;
            }
        }

        /// <summary>
        /// Only the first new item of an Add event is handled. It gets the current global series
        /// through SetGewaehlteToleranzreihe.
        /// </summary>
        private void LängenMaßItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            void ItemOnPropertyChanged(object o, PropertyChangedEventArgs propertyChangedEventArgs)
            {
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems[0] is ItemNennmaßViewModel item)
                {
                    item.PropertyChanged -= ItemOnPropertyChanged;
                    item.PropertyChanged += ItemOnPropertyChanged;
                    item.SetGewaehlteToleranzreihe(GlobalTolReiheItem);
                }
            }
        }

        /// <summary>
        /// Raises all five dependent names together. Because ContentDependsOnFormmasseGruppe is
        /// among them, each call makes bound views build a new group view. Exceptions raised by the
        /// handlers are logged rather than passed on.
        /// </summary>
        private void NotifyPropertyChangesOfDependendProperties()
        {
            try
            {
                OnPropertyChanged(nameof(ToleranzGruppeAllgemeinToleranzen));
                OnPropertyChanged(nameof(SelectedFertigungsVerfahrenIstRotationsformen));
                OnPropertyChanged(nameof(ProfilformTolerierungIstPrinzipiellMöglich));
                OnPropertyChanged(nameof(ReadOnlyToleranzreihe));
                OnPropertyChanged(nameof(ContentDependsOnFormmasseGruppe));
            }
            catch (Exception e)
            {
                _loggingService?.Error(GetType(),
                    MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// A licence payload whose FullVersion is null counts as not full.
        /// </summary>
        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            _demoVersionProvider?.SetAsFullVersion(payload.FullVersion.GetValueOrDefault());
            OnPropertyChanged(nameof(IsSoftwareFullVersion));
        }

        /// <summary>
        /// After a norm change, every item recomputes its results and the dependent properties are
        /// raised.
        /// </summary>
        private void OnNormChanged(string obj)
        {
            UpdateMaßItemsResults();
            NotifyPropertyChangesOfDependendProperties();
        }

        /// <summary>
        /// A null payload means no result is known yet, and the prompt text returns.
        /// </summary>
        private void OnRealisierbareTolReiheChanged(ETypeOfToleranzreihe? obj)
        {
            if (obj != null)
            {
                TitleOrResultRealisierbareTolreihe = GetTolReiheAsReadableText(obj.Value);
            }
            else
            {
                TitleOrResultRealisierbareTolreihe = Resources.RealisierbareTolReiheErmitteln;
            }
        }

        private void ProfilFormabweichungMaßItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems[0] is ItemProfilFormAbwViewModel item)
                {
                    item.FlächenFormToleranz = true;
                }
            }
        }

        /// <summary>
        /// This needs a non-null decisions object. While any decision is still open, it publishes
        /// null. Otherwise it turns the points into a result and publishes that, and
        /// OnRealisierbareTolReiheChanged in this class turns it into the title text.
        /// </summary>
        private void PublishResultOfRealisierbareTolReihe()
        {
            if (!_domainProject.EntscheidungenRealisierbareTolReihe.AlleEntscheidungenGetroffen())
            {
                _eventAggregator.GetEvent<RealisierbareTolReiheChangedEvent>().Publish(null);
                return;
            }

            var punkte = _domainProject.EntscheidungenRealisierbareTolReihe.GetPoints();
            var result = _domainProject.EntscheidungenRealisierbareTolReihe.GetResult(punkte);
            _eventAggregator.GetEvent<RealisierbareTolReiheChangedEvent>().Publish(result);

        }

        /// <summary>
        /// Clears the project fields, the three collections and the decisions in place. Setting the
        /// group to null through its setter recomputes the now-empty collections and hides both
        /// detail panels. The method is left as null, so callers set a new one afterwards.
        /// </summary>
        private void ResetDataForNewProject()
        {
            DomainProject.Bearbeiter = null;
            DomainProject.Beschreibung = null;
            DomainProject.Name = null;
            DomainProject.Formmasse = null;
            DomainProject.LetzteBearbeitung = null;
            DomainProject.ZuordnungsMethode = null;

            NennMaßItems.Clear();
            ProfilFormabweichungMaszItems.Clear();
            DirektPosTolerierungsItems.Clear();
            DomainProject.ReadOnlyToleranzreihe = false;
            DomainProject.EntscheidungenRealisierbareTolReihe?.Reset();

            ToleranzGruppeAllgemeinToleranzen = null;
            PunkteBewertungText = null;
            ProjectFilePath = null;
        }

        /// <summary>
        /// Writes the field directly, so no notification is raised for SelectedNennmaßItem; only
        /// the flag notifies.
        /// </summary>
        public void HideDetailsView_Längenmaße()
        {
            _selectedNennmaßItem = null;
            LängenMaßDetailsCanVisible = false;
        }

        /// <summary>
        /// Writes the field directly, so no notification is raised for
        /// SelectedAbstandsNennmaßItemPosTolerierung; only the flag notifies.
        /// </summary>
        public void HideDetailsView_Abstandsmaße()
        {
            _selectedAbstandsNennmaßItemPosTolerierung = null;
            AbstandsMaßDetailsCanVisible = false;
        }

        #endregion
    }
}

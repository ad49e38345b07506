/*
 * Backs a view that lists, for a length dimension or a positional spacing dimension, every
 * combination of manufacturing process, material stiffness, processing shrinkage and shrinkage
 * difference whose achievable deviation is not greater than the value the user requires. The two
 * refresh commands, and any change to the three filters, clear a result collection. They then walk
 * the enum combinations, asking a fresh DmProject for a tolerance group and a possible deviation
 * per tolerance series. Length rows use the limit-deviation tolerances and positional rows use the
 * cylindrical-zone tolerances. Both come from GuiManagerDinIso at construction and again on
 * NormChangedEvent, which also empties both result lists. The input ranges the commands accept
 * depend on whether the demo-version provider reports a full version.
 */
using TaldeVan.DataModel.Core;
using TaldeVan.Domain;
using TaldeVan.Ui.ItemViewModels;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using TaldeVan.Shared.Ui.Provider;
using Telvibex.Common;
using Telvibex.PrismServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using TaldeVan.Ui.PrismEvents;
using EFormstoffSteifigkeit = TaldeVan.Domain.MethodePunktbewertung.EFormstoffSteifigkeit;
using Prism.Events;
using TaldeVan.Language;
using EVerarbeitungsSchwindung = TaldeVan.Domain.MethodePunktbewertung.EVerarbeitungsSchwindung;
using ESchwindungsUnterschiede = TaldeVan.Domain.MethodePunktbewertung.ESchwindungsUnterschiede;

namespace TaldeVan.Ui.ViewModels.Extras
{
    /// <summary>
    /// SetField is used here as reporting whether the stored value changed. The filter setters and
    /// the wall-thickness setter only rebuild or cascade when it reports true, so assigning an
    /// unchanged value does no work.
    /// </summary>
    public class FunktionsAbmaszViewModel : BaseViewmodel
    {
        #region Member
        /// <summary>
        /// Limit-deviation tolerances that feed every length-dimension lookup. UpdateMemberLists
        /// clears and refills this same instance rather than replacing it.
        /// </summary>
        private List<Toleranzen> _grenzAbmasze = new List<Toleranzen>();
        private double? _abstandsnennmasz;
        private ICommand _cmdRefreshResultsLaengenmasz;
        private ICommand _cmdResetFilter;
        private ICommand _cmdRefreshResultsPosAbstandsNennmasz;
        private double? _erforderlicherTolDurchmesser;
        private double? _erforderlichesFunktionsabmasz;
        /// <summary>
        /// Result rows for the positional spacing input, exposed as PossibilityTolDurchmesserItems.
        /// It is cleared at the start of each positional rebuild and on a norm change.
        /// </summary>
        private OptimizedObservableCollection<ItemFunktionsabmaszPossibilityViewModel> _possibilityItemsToleranzDurchm = new OptimizedObservableCollection<ItemFunktionsabmaszPossibilityViewModel>();
        /// <summary>
        /// Result rows for the length input, exposed as PossibilityLaengenmaszItems, and cleared
        /// the same way as the positional rows.
        /// </summary>
        private OptimizedObservableCollection<ItemFunktionsabmaszPossibilityViewModel> _possibilityLaengenmaszItems = new OptimizedObservableCollection<ItemFunktionsabmaszPossibilityViewModel>();
        /// <summary>
        /// A null filter means no restriction: the rebuild then iterates every value of that enum
        /// instead of just the chosen one.
        /// </summary>
        private ZuordnungsMethode.EFertigungsVerfahren? _filterFertigungsVerfahren;
        private EFormstoffSteifigkeit? _filterFormstoffSteifigkeit;
        private EVerarbeitungsSchwindung? _filterVerarbeitungsSchwindung;
        /// <summary>
        /// Three-state inputs: null means the user has not chosen yet, and the input checks treat
        /// it as missing.
        /// </summary>
        private bool? _istLängenMaßEinWanddickenMaß;
        private bool? _istLängenmaßWerkzeugGebunden;
        private bool? _istPositionsAbstandsNennmaßWerkzeugGebunden;
        private double? _längenMasz;
        private ILoggingService _loggingService;
        /// <summary>
        /// Cylindrical tolerance-zone tolerances used for every positional spacing lookup, refilled
        /// in place by UpdateMemberLists.
        /// </summary>
        private List<Toleranzen> _zylindrischeTolZonenToleranzen = new List<Toleranzen>();
        /// <summary>
        /// Series tried for each non-Rotationsform combination. Because the list is iterated in the
        /// order the constructor adds the series, that order is also the row order within one
        /// combination.
        /// </summary>
        private List<ToleranzReihe> _toleranzReihen;
        /// <summary>
        /// The code reaches this only through null-conditional access, so a missing provider is
        /// tolerated rather than throwing.
        /// </summary>
        private readonly DinIso20457DemoVersionProvider _demoVersionProvider;
        #endregion Member

        #region CTor
        public FunktionsAbmaszViewModel()
        {
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _demoVersionProvider = PrismServiceManager.Instance.Resolve<DinIso20457DemoVersionProvider>();
            // Norm changes arrive through the event aggregator. OnNormChanged reloads the
            // tolerance lists and drops stale result rows.
            PrismServiceManager.Instance.Resolve<IEventAggregator>().GetEvent<NormChangedEvent>().Subscribe(OnNormChanged);

            // The tolerance lists must be filled before any command or filter can start a rebuild
            // that reads them.
            UpdateMemberLists();
            _toleranzReihen = new List<ToleranzReihe>();
            _toleranzReihen.Add(new ToleranzReihe() { Typ = Definitions.ETypeOfToleranzreihe.MinusBeiBohrungenPlusBeiWellen });
            _toleranzReihen.Add(new ToleranzReihe() { Typ = Definitions.ETypeOfToleranzreihe.NurPlus });
            _toleranzReihen.Add(new ToleranzReihe() { Typ = Definitions.ETypeOfToleranzreihe.NurMinus });
            _toleranzReihen.Add(new ToleranzReihe() { Typ = Definitions.ETypeOfToleranzreihe.Symmetrisch });
        }
        #endregion CTor

        #region EigenschaftenBinding

        public double? Abstandsnennmasz
        {
            get { return _abstandsnennmasz; }
            set { _abstandsnennmasz = value; }
        }

        #endregion EigenschaftenBinding

        #region Befehle
        public ICommand CmdRefreshResultsLaengenmasz
        {
            get
            {
                // The command is created on first access and cached, so each later read returns
                // the same instance.
                return _cmdRefreshResultsLaengenmasz ??
                    (_cmdRefreshResultsLaengenmasz = new RelayCommand(CmdRefreshResultsLaengenmasz_Execute, CmdRefreshResultsLaengenmasz_CanExecute));
            }
        }

        public ICommand CmdResetFilter
        {
            get
            {
                return _cmdResetFilter ??
                    (_cmdResetFilter = new RelayCommand(CmdResetFilter_Execute, CmdResetFilter_CanExecute));
            }
        }

        /// <summary>
        /// The reset command is enabled only while at least one of the three filters holds a value.
        /// </summary>
        private bool CmdResetFilter_CanExecute(object obj)
        {
            return _filterVerarbeitungsSchwindung.HasValue || _filterFormstoffSteifigkeit.HasValue || _filterFertigungsVerfahren.HasValue;
        }

        /// <summary>
        /// Each assignment goes through its property setter, so a reset with all three filters set
        /// rebuilds both result lists up to three times. The last rebuild runs with every filter
        /// null.
        /// </summary>
        private void CmdResetFilter_Execute(object obj)
        {
            FilterFertigungsVerfahren = null;
            FilterFormstoffSteifigkeit = null;
            FilterVerarbeitungsSchwindung = null;
        }

        public ICommand CmdRefreshResultsPosAbstandsNennmasz
        {
            get
            {
                return _cmdRefreshResultsPosAbstandsNennmasz ??
                    (_cmdRefreshResultsPosAbstandsNennmasz = new RelayCommand(CmdRefreshResultsPosAbstandsNennmasz_Execute, CmdRefreshResultsPosAbstandsNennmasz_CanExecute));
            }
        }

        /// <summary>
        /// Upper bound for positional rows: a combination is listed only when its possible
        /// deviation is not greater than this value.
        /// </summary>
        public double? ErforderlicherTolDurchmesser
        {
            get { return _erforderlicherTolDurchmesser; }
            set { SetField(ref _erforderlicherTolDurchmesser, value, "ErforderlicherTolDurchmesser"); }
        }

        /// <summary>
        /// Upper bound for length rows, applied the same way as ErforderlicherTolDurchmesser.
        /// </summary>
        public double? ErforderlichesFunktionsabmasz
        {
            get { return _erforderlichesFunktionsabmasz; }
            set { SetField(ref _erforderlichesFunktionsabmasz, value, "ErforderlichesFunktionsabmasz"); }
        }

        public bool? IstLängenmaßWerkzeugGebunden
        {
            get { return _istLängenmaßWerkzeugGebunden; }
            set { SetField(ref _istLängenmaßWerkzeugGebunden, value, "IstLängenmaßWerkzeugGebunden"); }
        }

        public bool? IstPositionsAbstandsNennmaßWerkzeugGebunden
        {
            get { return _istPositionsAbstandsNennmaßWerkzeugGebunden; }
            set { SetField(ref _istPositionsAbstandsNennmaßWerkzeugGebunden, value, "IstPositionsAbstandsNennmaßWerkzeugGebunden"); }
        }

        public bool? IstLängenMaßEinWanddickenMaß
        {
            get { return _istLängenMaßEinWanddickenMaß; }
            set
            {
                // Notification for the editability flag and the forced reset below only happen
                // when the value actually changed.
                if (SetField(ref _istLängenMaßEinWanddickenMaß, value, "IstLängenMaßEinWanddickenMaß"))
                {
                    OnPropertyChanged(nameof(LängenMaßAlsWkzGebundenesMaßEditierbar));
                    // A wall-thickness dimension is never treated as tool-bound here. Setting this
                    // flag to true clears the tool-bound flag through its setter, so the bound
                    // view is updated as well.
                    if (_istLängenMaßEinWanddickenMaß == true)
                    {
                        IstLängenmaßWerkzeugGebunden = false;
                    }
                }
            }
        }

        public double? Laengenmasz
        {
            get { return _längenMasz; }
            set { SetField(ref _längenMasz, value, "Laengenmasz"); }
        }

        public OptimizedObservableCollection<ItemFunktionsabmaszPossibilityViewModel> PossibilityLaengenmaszItems
        {
            get { return _possibilityLaengenmaszItems; }
        }

        public OptimizedObservableCollection<ItemFunktionsabmaszPossibilityViewModel> PossibilityTolDurchmesserItems
        {
            get { return _possibilityItemsToleranzDurchm; }
        }

        #endregion Befehle

        #region MemberProperties
        /// <summary>
        /// Editable only when the wall-thickness flag is explicitly false. Both true and null (not
        /// yet chosen) keep the tool-bound choice read-only.
        /// </summary>
        public bool LängenMaßAlsWkzGebundenesMaßEditierbar => _istLängenMaßEinWanddickenMaß == false;

        /// <summary>
        /// The choice lists come straight from the GuiManagerDinIso singleton on every read;
        /// nothing is cached here.
        /// </summary>
        public List<KeyValuePair<ZuordnungsMethode.EFertigungsVerfahren, string>> PossibleFertigungsVerfahrenTuples
        {
            get { return GuiManagerDinIso.Instance.PossibleFertigungsVerfahrenTuples; }
        }

        public ZuordnungsMethode.EFertigungsVerfahren? FilterFertigungsVerfahren
        {
            get { return _filterFertigungsVerfahren; }
            set
            {
                // A changed filter narrows both searches, so both result lists are rebuilt, not
                // just the one the user last calculated.
                if (SetField(ref _filterFertigungsVerfahren, value, "FilterFertigungsVerfahren"))
                {
                    CreatePossibilitiesFuerLaengenmasze();
                    CreatePossibilitiesFuerPosAbstandsnennmasze();

                    // A rebuild leaves the inputs unchanged, but CanShowTheFilters is raised again
                    // so the view re-reads it together with the rebuilt lists.
                    OnPropertyChanged(nameof(CanShowTheFilters));
                }
            }
        }

        public List<KeyValuePair<EFormstoffSteifigkeit, string>> PossibleFormstoffSteifigkeitTuples
        {
            get { return GuiManagerDinIso.Instance.PossibleFormstoffSteifigkeitTuples; }
        }

        public List<KeyValuePair<EVerarbeitungsSchwindung, string>> PossibleVerarbeitungsSchwindungTuples
        {
            get { return GuiManagerDinIso.Instance.PossibleVerarbeitungsSchwindungTuples; }
        }

        public EFormstoffSteifigkeit? FilterFormstoffSteifigkeit
        {
            get { return _filterFormstoffSteifigkeit; }
            set
            {
                if (SetField(ref _filterFormstoffSteifigkeit, value, "FilterFormstoffSteifigkeit"))
                {
                    CreatePossibilitiesFuerLaengenmasze();
                    CreatePossibilitiesFuerPosAbstandsnennmasze();

                    OnPropertyChanged(nameof(CanShowTheFilters));
                }
            }
        }

        public EVerarbeitungsSchwindung? FilterVerarbeitungsSchwindung
        {
            get { return _filterVerarbeitungsSchwindung; }
            set
            {
                if (SetField(ref _filterVerarbeitungsSchwindung, value, "FilterVerarbeitungsSchwindung"))
                {
                    CreatePossibilitiesFuerLaengenmasze();
                    CreatePossibilitiesFuerPosAbstandsnennmasze();

                    OnPropertyChanged(nameof(CanShowTheFilters));
                }
            }
        }

        /// <summary>
        /// The filters are shown as soon as either the length inputs or the positional inputs are
        /// complete.
        /// </summary>
        public bool CanShowTheFilters => LängenmaßInputsValid() || AbstandsMaßInputsValid();

        /// <summary>
        /// Without a resolved provider this reports false.
        /// </summary>
        public bool IsSoftwareFullVersion => _demoVersionProvider?.FullVersion ?? false;

        #endregion MemberProperties

        #region Funktionen


        #region Laengenmasze

        private bool CmdRefreshResultsLaengenmasz_CanExecute(object obj)
        {
            // The command needs a length in range, a required deviation and a chosen tool-bound
            // flag.
            bool canExec = _längenMasz.HasValue;
            if (canExec)
            {
                // With a null provider, `?.FullVersion` yields null, which is not equal to false,
                // so the full 1 to 1000 range applies.
                if (_demoVersionProvider?.FullVersion == false)
                {
                    // Both bounds are inclusive: 55 is accepted in the demo range, 55.5 or 4.9 is
                    // not.
                    canExec = _längenMasz.Value >= 5 && _längenMasz.Value <= 55;
                }
                else
                {
                    canExec = _längenMasz.Value >= 1 && _längenMasz.Value <= 1000;
                }
            }
            
            // The wall-thickness flag is not checked here, but LängenmaßInputsValid requires it,
            // so with that flag unset the command can run and still add no rows.
            canExec = canExec && _erforderlichesFunktionsabmasz.HasValue;
            canExec = canExec && _istLängenmaßWerkzeugGebunden.HasValue;
            return canExec;
        }

        private void CmdRefreshResultsLaengenmasz_Execute(object obj)
        {
            // The rebuild clears the length rows itself, so running the command twice does not
            // duplicate rows.
            CreatePossibilitiesFuerLaengenmasze();
            OnPropertyChanged(nameof(CanShowTheFilters));
        }

        private bool CmdRefreshResultsPosAbstandsNennmasz_CanExecute(object obj)
        {
            bool canExec = _abstandsnennmasz.HasValue;
            if (canExec)
            {
                // Same null-provider rule as for the length: only an explicit false from the
                // provider selects the narrower range.
                if (_demoVersionProvider?.FullVersion == false)
                {
                    // Demo bounds are inclusive and narrower than for the length: 30 is accepted,
                    // 31 is not.
                    canExec = _abstandsnennmasz.Value >= 5 && _abstandsnennmasz.Value <= 30;
                }
                else
                {
                    canExec = _abstandsnennmasz.Value >= 1 && _abstandsnennmasz.Value <= 1000;
                }
            }

            canExec = canExec && _erforderlicherTolDurchmesser.HasValue;
            canExec = canExec && _istPositionsAbstandsNennmaßWerkzeugGebunden.HasValue;
            return canExec;
        }

        private void CmdRefreshResultsPosAbstandsNennmasz_Execute(object obj)
        {
            CreatePossibilitiesFuerPosAbstandsnennmasze();
            OnPropertyChanged(nameof(CanShowTheFilters));
        }

        /// <summary>
        /// All four length inputs must be set; any null one stops the length rebuild before a
        /// lookup is made.
        /// </summary>
        private bool LängenmaßInputsValid()
        {
            if (!_istLängenMaßEinWanddickenMaß.HasValue
                || !_istLängenmaßWerkzeugGebunden.HasValue
                || !_längenMasz.HasValue
                || !_erforderlichesFunktionsabmasz.HasValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rotationsform yields at most one row per rebuild. It uses only the
        /// MinusBeiBohrungenPlusBeiWellen series, and the row carries the process text with no
        /// stiffness or shrinkage text.
        /// </summary>
        private void CreateAndAddItemsForRotationsformenLaengenmasze(DmProject project, MethodePunktbewertung methode)
        {
            if (!LängenmaßInputsValid())
            {
                return;
            }

            // The tolerance group shown is the designation of the last element of the returned
            // sequence. An empty or null result leaves the group null but still attempts the
            // deviation lookup.
            var toleranzenKleinsteGesamtpunktzahl = project.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(_grenzAbmasze);

            string toleranzGruppeDesign = null;
            if (toleranzenKleinsteGesamtpunktzahl != null && toleranzenKleinsteGesamtpunktzahl.Any())
            {
                toleranzGruppeDesign = toleranzenKleinsteGesamtpunktzahl.Last().ToleranzGruppen.Designation;
            }

            var toleranzreihe = new ToleranzReihe() { Typ = Definitions.ETypeOfToleranzreihe.MinusBeiBohrungenPlusBeiWellen };

            double moeglichesAbmasz = 0;
            // As in CreateAndAddItemsLaengenmasze, a failed lookup lists no row.
            if (project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzenKleinsteGesamtpunktzahl, toleranzreihe, _istLängenmaßWerkzeugGebunden.Value, _längenMasz, ref moeglichesAbmasz) != 0)
            {
                return;
            }

            // The lifted comparison is false when either side is null, so only a smaller required
            // value drops the row. For example, a required 0.3 against a possible 0.4 adds
            // nothing, while 0.4 or 0.5 keeps it.
            var userParameter = _erforderlichesFunktionsabmasz;
            if (userParameter < moeglichesAbmasz && userParameter != null)
            {
                return;
            }

            _possibilityLaengenmaszItems.Add(new ItemFunktionsabmaszPossibilityViewModel()
            {
                FertigungsVerfahren = ZuordnungsMethode.GetFertigungsverfahrenAsText(methode.TypeOfFertigungsverfahren),
                ToleranzGruppe = toleranzGruppeDesign,
                MoeglichesAbmasz = moeglichesAbmasz,
                Toleranzreihe = ItemTolReiheViewModel.GetTypeAsReadableText(toleranzreihe.Typ)
            });
        }

        #endregion Laengenmasze

        #region PosAbstandsnennmasze

        /// <summary>
        /// Unlike the length side, only three inputs are needed here; there is no wall-thickness
        /// flag for positional dimensions.
        /// </summary>
        private bool AbstandsMaßInputsValid()
        {
            if (!_istPositionsAbstandsNennmaßWerkzeugGebunden.HasValue
                || !_erforderlicherTolDurchmesser.HasValue
                || !_abstandsnennmasz.HasValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The positional counterpart of the Rotationsform length method: one series,
        /// cylindrical-zone tolerances, and a result row that carries only the process text.
        /// </summary>
        private void CreateAndAddItemsForRotationsformenPosAbstandsnennmasze(DmProject project, MethodePunktbewertung methode)
        {
            if (!AbstandsMaßInputsValid())
            {
                return;
            }

            // The cylindrical-zone tolerances are used here, not the limit deviations, which is
            // what separates these rows from the length rows.
            var toleranzenKleinsteGesamtpunktzahl = project.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(_zylindrischeTolZonenToleranzen);

            string toleranzGruppeDesign = null;
            if (toleranzenKleinsteGesamtpunktzahl != null && toleranzenKleinsteGesamtpunktzahl.Any())
            {
                toleranzGruppeDesign = toleranzenKleinsteGesamtpunktzahl.Last().ToleranzGruppen.Designation;
            }

            var toleranzreihe = new ToleranzReihe() { Typ = Definitions.ETypeOfToleranzreihe.MinusBeiBohrungenPlusBeiWellen };

            double moeglichesAbmasz = 0;
            // A non-zero return means no usable deviation, and then no row is listed.
            if (project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzenKleinsteGesamtpunktzahl, toleranzreihe, _istPositionsAbstandsNennmaßWerkzeugGebunden.Value, _abstandsnennmasz, ref moeglichesAbmasz) != 0)
            {
                return;
            }

            // Same keep rule as for the length rows. For example, a required 0.2 against a
            // possible 0.25 is dropped, while 0.25 is kept.
            var userParameter = _erforderlicherTolDurchmesser;
            if (userParameter < moeglichesAbmasz && userParameter != null)
            {
                return;
            }

            _possibilityItemsToleranzDurchm.Add(new ItemFunktionsabmaszPossibilityViewModel()
            {
                FertigungsVerfahren = ZuordnungsMethode.GetFertigungsverfahrenAsText(methode.TypeOfFertigungsverfahren),
                ToleranzGruppe = toleranzGruppeDesign,
                MoeglichesAbmasz = moeglichesAbmasz,
                Toleranzreihe = ItemTolReiheViewModel.GetTypeAsReadableText(toleranzreihe.Typ)
            });
        }

        #endregion PosAbstandsnennmasze

        /// <summary>
        /// Called once per process, stiffness, shrinkage and shrinkage-difference combination. It
        /// adds up to one row per tolerance series, so at most four rows for one combination.
        /// </summary>
        private void CreateAndAddItemsLaengenmasze(DmProject project, MethodePunktbewertung methode)
        {
            if (!LängenmaßInputsValid())
            {
                return;
            }

            foreach (ToleranzReihe toleranzreihe in _toleranzReihen)
            {
                // The tolerance query uses the same input for every series, so the group
                // designation is identical across the rows of one combination. Only the deviation
                // lookup depends on the series.
                var toleranzenKleinsteGesamtpunktzahl = project.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(_grenzAbmasze);

                string toleranzGruppeDesign = null;
                if (toleranzenKleinsteGesamtpunktzahl != null && toleranzenKleinsteGesamtpunktzahl.Any())
                {
                    toleranzGruppeDesign = toleranzenKleinsteGesamtpunktzahl.Last().ToleranzGruppen.Designation;
                }

                double moeglichesAbmasz = 0;
                var result = project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzenKleinsteGesamtpunktzahl, toleranzreihe, _istLängenmaßWerkzeugGebunden.Value, _längenMasz, ref moeglichesAbmasz);
                // A failed lookup skips only this series; the remaining series of the same
                // combination are still tried.
                if (result != 0)
                {
                    continue;
                }

                var userParameter = _erforderlichesFunktionsabmasz;
                // Example: required 0.5 with possible deviations 0.3, 0.6, 0.5 and 0.8 for the
                // four series keeps the first and third rows only.
                if (userParameter < moeglichesAbmasz && userParameter != null)
                {
                    continue;
                }

                // Each row records the full combination as display text, read from methode at the
                // moment of adding, so later changes to methode do not alter earlier rows.
                _possibilityLaengenmaszItems.Add(new ItemFunktionsabmaszPossibilityViewModel()
                {
                    FertigungsVerfahren = ZuordnungsMethode.GetFertigungsverfahrenAsText(methode.TypeOfFertigungsverfahren),
                    FormstoffSteifigkeit = ZuordnungsMethode.SteifigkeitUndHaerteAsText(methode.TypeOfFormstoffSteifigkeit),
                    VerarbeitungsSchwindung = ZuordnungsMethode.VerarbeitungsschwindungAsText(methode.RangeOfVerarbeitungsSchwindung),
                    SchwindungsUnterschiede = ZuordnungsMethode.SchwindungsunterschiedeAsText(methode.TypeOfSchwindungsUnterschiede),
                    ToleranzGruppe = toleranzGruppeDesign,
                    MoeglichesAbmasz = moeglichesAbmasz,
                    Toleranzreihe = ItemTolReiheViewModel.GetTypeAsReadableText(toleranzreihe.Typ)
                });
            }            
        }

        /// <summary>
        /// Positional counterpart of CreateAndAddItemsLaengenmasze: same series loop and keep rule,
        /// but with the cylindrical-zone tolerances and the required tolerance diameter.
        /// </summary>
        private void CreateAndAddItemsPosAbstandsnennmasze(DmProject project, MethodePunktbewertung methode)
        {
            if (!AbstandsMaßInputsValid())
            {
                return;
            }

            foreach (ToleranzReihe toleranzreihe in _toleranzReihen)
            {
                // As with the length rows, the query input does not depend on the series, so every
                // row of a combination shows the same group.
                var toleranzenKleinsteGesamtpunktzahl = project.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(_zylindrischeTolZonenToleranzen);

                string toleranzGruppeDesign = null;
                if (toleranzenKleinsteGesamtpunktzahl != null && toleranzenKleinsteGesamtpunktzahl.Any())
                {
                    toleranzGruppeDesign = toleranzenKleinsteGesamtpunktzahl.Last().ToleranzGruppen.Designation;
                }

                double moeglichesAbmasz = 0;
                var result = project.GetMoeglichesAbmaszBySelectedToleranzreihe(toleranzenKleinsteGesamtpunktzahl, toleranzreihe, _istPositionsAbstandsNennmaßWerkzeugGebunden.Value, _abstandsnennmasz, ref moeglichesAbmasz);
                // A non-zero result skips just this series and moves on to the next one.
                if (result != 0)
                {
                    continue;
                }

                var userParameter = _erforderlicherTolDurchmesser;
                if (userParameter < moeglichesAbmasz && userParameter != null)
                {
                    continue;
                }

                _possibilityItemsToleranzDurchm.Add(new ItemFunktionsabmaszPossibilityViewModel()
                {
                    FertigungsVerfahren = ZuordnungsMethode.GetFertigungsverfahrenAsText(methode.TypeOfFertigungsverfahren),
                    FormstoffSteifigkeit = ZuordnungsMethode.SteifigkeitUndHaerteAsText(methode.TypeOfFormstoffSteifigkeit),
                    VerarbeitungsSchwindung = ZuordnungsMethode.VerarbeitungsschwindungAsText(methode.RangeOfVerarbeitungsSchwindung),
                    SchwindungsUnterschiede = ZuordnungsMethode.SchwindungsunterschiedeAsText(methode.TypeOfSchwindungsUnterschiede),
                    ToleranzGruppe = toleranzGruppeDesign,
                    MoeglichesAbmasz = moeglichesAbmasz,
                    Toleranzreihe = ItemTolReiheViewModel.GetTypeAsReadableText(toleranzreihe.Typ)
                });
            }
        }

        /// <summary>
        /// Rebuilds the length rows from scratch by enumerating every filtered combination. Up to
        /// four rows are added per combination, and Rotationsform contributes at most one.
        /// </summary>
        private void CreatePossibilitiesFuerLaengenmasze()
        {
            try
            {
                // Clearing first makes repeated calls replace the list. If an exception occurs
                // later, the rows added before it stay visible.
                _possibilityLaengenmaszItems.Clear();
                // A new project and method object is made per rebuild. The method is attached to
                // the project once and then updated in place for each combination rather than
                // reattached.
                var project = new DmProject();
                var methode = new MethodePunktbewertung();
                project.ZuordnungsMethode = methode;

                var fertigungsVerfahren = new List<ZuordnungsMethode.EFertigungsVerfahren>();   //Aller moeglichen FertigungsVerfahren werden durchgenudelt.
                if (_filterFertigungsVerfahren.HasValue)
                {
                    fertigungsVerfahren = new List<ZuordnungsMethode.EFertigungsVerfahren> { _filterFertigungsVerfahren.Value };
                }
                else
                {
                    // Distinct drops enum members that share a numeric value, since Enum.GetValues
                    // lists each such name and would otherwise produce the same combinations
                    // twice.
                    fertigungsVerfahren = Enum.GetValues(typeof(ZuordnungsMethode.EFertigungsVerfahren)).Cast<ZuordnungsMethode.EFertigungsVerfahren>().Distinct().ToList();
                }

                foreach (ZuordnungsMethode.EFertigungsVerfahren verfahren in fertigungsVerfahren)
                {
                    if (verfahren == ZuordnungsMethode.EFertigungsVerfahren.Rotationsform) //Sonderfall Rotationsform, diese hat keine UnterItems, welche für ihre Zuordnung interessierend sind.
                    {
                        // Rotationsform skips the stiffness and shrinkage loops entirely, so the
                        // stiffness and shrinkage filters have no effect on its row.
                        methode.TypeOfFertigungsverfahren = ZuordnungsMethode.EFertigungsVerfahren.Rotationsform;
                        CreateAndAddItemsForRotationsformenLaengenmasze(project, methode);
                        continue;
                    }
                    else
                    {
                        methode.TypeOfFertigungsverfahren = verfahren;
                    }

                    // Weiter Eingrenzung für die weitern Items wird vorgenommen, falls etwas im Filter gesetzt wurde
                    var formstoffSteifigkeitsTypes = new List<EFormstoffSteifigkeit>();   //Alle moeglichen FormstoffSteifigkeit werden durchgenudelt.
                    if (_filterFormstoffSteifigkeit.HasValue)
                    {
                        formstoffSteifigkeitsTypes = new List<EFormstoffSteifigkeit> { _filterFormstoffSteifigkeit.Value };
                    }
                    else
                    {
                        // With no stiffness filter every stiffness value is tried, which
                        // multiplies the number of combinations accordingly.
                        formstoffSteifigkeitsTypes = Enum.GetValues(typeof(EFormstoffSteifigkeit)).Cast<EFormstoffSteifigkeit>().ToList();
                    }

                    foreach (EFormstoffSteifigkeit steifigkeit in formstoffSteifigkeitsTypes)
                    {
                        methode.TypeOfFormstoffSteifigkeit = steifigkeit;

                        var verarbeitungsschwindungsTyps = new List<EVerarbeitungsSchwindung>();   //Alle moeglichen Verarbeitungsschwindung werden durchgenudelt.
                        if (_filterVerarbeitungsSchwindung.HasValue)
                        {
                            verarbeitungsschwindungsTyps = new List<EVerarbeitungsSchwindung> { _filterVerarbeitungsSchwindung.Value };
                        }
                        else
                        {
                            verarbeitungsschwindungsTyps = Enum.GetValues(typeof(EVerarbeitungsSchwindung)).Cast<EVerarbeitungsSchwindung>().ToList();
                        }

                        foreach (EVerarbeitungsSchwindung schwindung in verarbeitungsschwindungsTyps)
                        {
                            methode.RangeOfVerarbeitungsSchwindung = schwindung;

                            // Shrinkage differences have no filter, so every value is always
                            // enumerated, and each one becomes a separate call below.
                            var schwindungsUnterschiedTypes = Enum.GetValues(typeof(ESchwindungsUnterschiede)).Cast<ESchwindungsUnterschiede>().ToList();
                            foreach (ESchwindungsUnterschiede unterschiede in schwindungsUnterschiedTypes)
                            {
                                methode.TypeOfSchwindungsUnterschiede = unterschiede;
                                // The innermost call reads the method fields set by all four
                                // enclosing loops, so these assignments must happen before it.
                                CreateAndAddItemsLaengenmasze(project, methode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name and message and not rethrown, so a
                // failing rebuild leaves a partly filled or empty list without any error shown in
                // the view.
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the positional rows with the same enumeration and filters as the length
        /// rebuild, but fills the tolerance-diameter collection.
        /// </summary>
        private void CreatePossibilitiesFuerPosAbstandsnennmasze()
        {
            try
            {
                // Clears first, so repeated calls replace the rows; rows added before an exception
                // remain.
                _possibilityItemsToleranzDurchm.Clear();
                var project = new DmProject();
                var methode = new MethodePunktbewertung();
                project.ZuordnungsMethode = methode;

                var fertigungsVerfahren = new List<ZuordnungsMethode.EFertigungsVerfahren>();   //Aller moeglichen FertigungsVerfahren werden durchgenudelt.
                if (_filterFertigungsVerfahren.HasValue)
                {
                    fertigungsVerfahren = new List<ZuordnungsMethode.EFertigungsVerfahren> { _filterFertigungsVerfahren.Value };
                }
                else
                {
                    // Distinct again keeps aliased process values from being enumerated twice.
                    fertigungsVerfahren = Enum.GetValues(typeof(ZuordnungsMethode.EFertigungsVerfahren)).Cast<ZuordnungsMethode.EFertigungsVerfahren>().Distinct().ToList();
                }

                foreach (ZuordnungsMethode.EFertigungsVerfahren verfahren in fertigungsVerfahren)
                {
                    if (verfahren == ZuordnungsMethode.EFertigungsVerfahren.Rotationsform) //Sonderfall Rotationsform, diese hat keine UnterItems, welche für ihre Zuordnung interessierend sind.
                    {
                        // Rotationsform takes the single-series positional path, and its row
                        // ignores the stiffness and shrinkage filters.
                        methode.TypeOfFertigungsverfahren = ZuordnungsMethode.EFertigungsVerfahren.Rotationsform;
                        CreateAndAddItemsForRotationsformenPosAbstandsnennmasze(project, methode);
                        continue;
                    }
                    else
                    {
                        methode.TypeOfFertigungsverfahren = verfahren;
                    }

                    // Weiter Eingrenzung für die weitern Items wird vorgenommen, falls etwas im Filter gesetzt wurde
                    var formstoffSteifigkeitsTypes = new List<EFormstoffSteifigkeit>();   //Alle moeglichen FormstoffSteifigkeit werden durchgenudelt.
                    if (_filterFormstoffSteifigkeit.HasValue)
                    {
                        formstoffSteifigkeitsTypes = new List<EFormstoffSteifigkeit> { _filterFormstoffSteifigkeit.Value };
                    }
                    else
                    {
                        formstoffSteifigkeitsTypes = Enum.GetValues(typeof(EFormstoffSteifigkeit)).Cast<EFormstoffSteifigkeit>().ToList();
                    }

                    foreach (EFormstoffSteifigkeit steifigkeit in formstoffSteifigkeitsTypes)
                    {
                        methode.TypeOfFormstoffSteifigkeit = steifigkeit;

                        var verarbeitungsschwindungsTyps = new List<EVerarbeitungsSchwindung>();   //Alle moeglichen Verarbeitungsschwindung werden durchgenudelt.
                        if (_filterVerarbeitungsSchwindung.HasValue)
                        {
                            verarbeitungsschwindungsTyps = new List<EVerarbeitungsSchwindung> { _filterVerarbeitungsSchwindung.Value };
                        }
                        else
                        {
                            verarbeitungsschwindungsTyps = Enum.GetValues(typeof(EVerarbeitungsSchwindung)).Cast<EVerarbeitungsSchwindung>().ToList();
                        }

                        foreach (EVerarbeitungsSchwindung schwindung in verarbeitungsschwindungsTyps)
                        {
                            methode.RangeOfVerarbeitungsSchwindung = schwindung;

                            // All shrinkage-difference values are always used, because no filter
                            // exists for them.
                            var schwindungsUnterschiedTypes = Enum.GetValues(typeof(ESchwindungsUnterschiede)).Cast<ESchwindungsUnterschiede>().ToList();
                            foreach (ESchwindungsUnterschiede unterschiede in schwindungsUnterschiedTypes)
                            {
                                methode.TypeOfSchwindungsUnterschiede = unterschiede;
                                CreateAndAddItemsPosAbstandsnennmasze(project, methode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed as in the length rebuild.
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, ex.Message);
            }
        }
        /// <summary>
        /// After a norm change, existing rows may belong to the old norm, so they are dropped. New
        /// rows appear only after a command or a filter change triggers a rebuild.
        /// </summary>
        private void OnNormChanged(string obj)
        {
            UpdateMemberLists();
            _possibilityItemsToleranzDurchm.Clear();
            _possibilityLaengenmaszItems.Clear();
        }

        /// <summary>
        /// Refills both tolerance lists in place from GuiManagerDinIso. It is called in the
        /// constructor and on each norm change, and must run before a rebuild reads the lists.
        /// </summary>
        private void UpdateMemberLists()
        {
            _grenzAbmasze.Clear();
            _grenzAbmasze.AddRange(GuiManagerDinIso.Instance.GetGrenzabmaszToleranzen());
            _zylindrischeTolZonenToleranzen.Clear();
            _zylindrischeTolZonenToleranzen.AddRange(GuiManagerDinIso.Instance.GetZylindrischeTolZonenToleranzen());
        }
        #endregion Funktionen
    }
}

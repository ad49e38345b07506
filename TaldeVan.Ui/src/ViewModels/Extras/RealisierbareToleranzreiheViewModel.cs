/*
 * Exposes the decision inputs of an EntscheidungenRealisierbareTolReihe to a view and keeps a
 * derived result current. Each input setter writes straight into that decisions object and raises
 * PropertyChanged. The class listens to its own PropertyChanged, recomputes the points and the
 * resulting tolerance series, updates ResultToleranzReiheAsText, and publishes the result as a
 * RealisierbareTolReiheChangedEvent. The constructor computes the initial text without publishing
 * anything.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using TaldeVan.Definitions;
using TaldeVan.Domain;
using TaldeVan.Ui.ItemViewModels;
using TaldeVan.Ui.PrismEvents;

namespace TaldeVan.Ui.ViewModels.Extras
{
    public class RealisierbareToleranzreiheViewModel : BaseViewmodel
    {
        private ICommand _cmdResetEingaben;
        /// <summary>
        /// The setters mutate this passed-in object directly, so anyone else holding it sees each
        /// change.
        /// </summary>
        private readonly EntscheidungenRealisierbareTolReihe _entscheidungenRealisierbareTolReihe;
        private Prism.Events.IEventAggregator _eventAggregator;
        /// <summary>
        /// The last sum from GetPoints; ResultOfRealisierbareToleranzReihe writes it directly, so
        /// those writes raise no notification.
        /// </summary>
        private int? _points;
        private string _resultToleranzReiheAsText;
        private bool _ausgangsBedingungErfuellt = true;

        public RealisierbareToleranzreiheViewModel(EntscheidungenRealisierbareTolReihe entscheidungen)
        {
            this._eventAggregator = PrismServiceManager.Instance.Resolve<Prism.Events.IEventAggregator>();
            // The constructor's calculation below only sets ResultToleranzReiheAsText, which this
            // handler ignores, so nothing is published during construction.
            PropertyChanged += RealisierbareToleranzreiheViewModel_PropertyChanged;

            _entscheidungenRealisierbareTolReihe = entscheidungen;
            ETypeOfToleranzreihe? result;
            // The result is discarded here; the call serves only to fill the text.
            UpdateResultToleranzreiheAsText(out result);
        }

        public bool AusgangsBedingungErfuellt
        {
            get { return _ausgangsBedingungErfuellt; }
            set
            {
                _ausgangsBedingungErfuellt = value;
                // The handler reacts to every property except the text, so this also triggers a
                // recalculation and a publish.
                NotifyPropertyChanged(m => AusgangsBedingungErfuellt);
            }
        }

        public ICommand CmdResetEingaben
        {
            // Created on first access and reused afterwards.
            get { return _cmdResetEingaben ?? (_cmdResetEingaben = new RelayCommand(CmdResetEingaben_Execute)); }
        }

        public EntscheidungenRealisierbareTolReihe.E_EinlegeTeile? EinlegeTeile
        {
            get { return _entscheidungenRealisierbareTolReihe.EinlegeTeile; }
            set
            {
                _entscheidungenRealisierbareTolReihe.EinlegeTeile = value;
                NotifyPropertyChanged(m => EinlegeTeile);
            }
        }

        public EntscheidungenRealisierbareTolReihe.E_FertBedingungenFert? FertBedFertigung
        {
            get { return _entscheidungenRealisierbareTolReihe.FertBedFertigung; }
            set
            {
                _entscheidungenRealisierbareTolReihe.FertBedFertigung = value;
                NotifyPropertyChanged(m => FertBedFertigung);
            }
        }

        public EntscheidungenRealisierbareTolReihe.E_FertBedingungenMasch? FertBedMasch
        {
            get { return _entscheidungenRealisierbareTolReihe.FertBedMasch; }
            set
            {
                _entscheidungenRealisierbareTolReihe.FertBedMasch = value;
                NotifyPropertyChanged(m => FertBedMasch);
            }
        }

        public bool FrmMaszhaltigRelEigenschaften
        {
            get { return _entscheidungenRealisierbareTolReihe.FrmMaszhaltigRelEigenschaften; }
            set
            {
                _entscheidungenRealisierbareTolReihe.FrmMaszhaltigRelEigenschaften = value;
                NotifyPropertyChanged(m => FrmMaszhaltigRelEigenschaften);
            }
        }

        public bool FtkGeringeAnzahlEngTolMasze
        {
            get { return _entscheidungenRealisierbareTolReihe.FtkGeringeAnzahlEngTolMasze; }
            set
            {
                _entscheidungenRealisierbareTolReihe.FtkGeringeAnzahlEngTolMasze = value;
                NotifyPropertyChanged(m => FtkGeringeAnzahlEngTolMasze);
            }
        }

        public bool FtkMitComputerunterstuetzung
        {
            get { return _entscheidungenRealisierbareTolReihe.FtkMitComputerunterstuetzung; }
            set
            {
                _entscheidungenRealisierbareTolReihe.FtkMitComputerunterstuetzung = value;
                NotifyPropertyChanged(m => FtkMitComputerunterstuetzung);
            }
        }

        public bool HandlingsGeraete
        {
            get { return _entscheidungenRealisierbareTolReihe.HandlingsGeraete; }
            set
            {
                _entscheidungenRealisierbareTolReihe.HandlingsGeraete = value;
                NotifyPropertyChanged(m => HandlingsGeraete);
            }
        }

        public bool KeinRecyclatZusatz
        {
            get { return _entscheidungenRealisierbareTolReihe.KeinRecyclatZusatz; }
            set
            {
                _entscheidungenRealisierbareTolReihe.KeinRecyclatZusatz = value;
                NotifyPropertyChanged(m => KeinRecyclatZusatz);
            }
        }

        public EntscheidungenRealisierbareTolReihe.E_Personal? Personal
        {
            get { return _entscheidungenRealisierbareTolReihe.Personal; }
            set
            {
                _entscheidungenRealisierbareTolReihe.Personal = value;
                NotifyPropertyChanged(m => Personal);
            }
        }

        public int? Points
        {
            get { return _points; }
            set
            {
                _points = value;
                // Going through this setter triggers a recalculation, which is why the calculation
                // itself writes _points instead.
                NotifyPropertyChanged(m => Points);
            }
        }

        public EntscheidungenRealisierbareTolReihe.E_QsPruefung? QsErweitertePruefung
        {
            get { return _entscheidungenRealisierbareTolReihe.QsErweitertePruefung; }
            set
            {
                _entscheidungenRealisierbareTolReihe.QsErweitertePruefung = value;
                NotifyPropertyChanged(m => QsErweitertePruefung);
            }
        }

        public bool QsUeblichePruefungen
        {
            get { return _entscheidungenRealisierbareTolReihe.QsUeblichePruefungen; }
            set
            {
                _entscheidungenRealisierbareTolReihe.QsUeblichePruefungen = value;
                NotifyPropertyChanged(m => QsUeblichePruefungen);
                // Turning the usual checks on clears the extended check. The nested setter
                // notifies again, so one toggle causes two recalculations and two publishes.
                if (_entscheidungenRealisierbareTolReihe.QsUeblichePruefungen)
                    QsErweitertePruefung = default(EntscheidungenRealisierbareTolReihe.E_QsPruefung?);
            }
        }

        public string ResultToleranzReiheAsText
        {
            get { return _resultToleranzReiheAsText; }
            set
            {
                _resultToleranzReiheAsText = value;
                NotifyPropertyChanged(m => ResultToleranzReiheAsText);
            }
        }

        public bool RealisierbareTolReihe_AlleEntscheidungenGetroffen
        {
            // Only this accessor tolerates a null decisions object; the other accessors
            // dereference it directly.
            get { return _entscheidungenRealisierbareTolReihe != null && _entscheidungenRealisierbareTolReihe.AlleEntscheidungenGetroffen(); }
        }

        public EntscheidungenRealisierbareTolReihe.E_Typware? TypWare
        {
            get { return _entscheidungenRealisierbareTolReihe.TypWare; }
            set
            {
                _entscheidungenRealisierbareTolReihe.TypWare = value;
                NotifyPropertyChanged(m => TypWare);
            }
        }

        public EntscheidungenRealisierbareTolReihe.E_Verpackung? Verpackung
        {
            get { return _entscheidungenRealisierbareTolReihe.Verpackung; }
            set
            {
                _entscheidungenRealisierbareTolReihe.Verpackung = value;
                NotifyPropertyChanged(m => Verpackung);
            }
        }

        public EntscheidungenRealisierbareTolReihe.E_Werkzeug? WkzAnforderung
        {
            get { return _entscheidungenRealisierbareTolReihe.WkzAnforderung; }
            set
            {
                _entscheidungenRealisierbareTolReihe.WkzAnforderung = value;
                NotifyPropertyChanged(m => WkzAnforderung);
            }
        }

        /// <summary>
        /// Returns null until every decision is made. It then stores GetPoints in _points, passes
        /// it out through sumOfPoints, and maps it with GetResult. With incomplete decisions,
        /// _points keeps its previous value. If GetResult throws, sumOfPoints still holds the
        /// points.
        /// </summary>
        public ETypeOfToleranzreihe? ResultOfRealisierbareToleranzReihe(out int? sumOfPoints)
        {
            sumOfPoints = null;
            try
            {
                if (!_entscheidungenRealisierbareTolReihe.AlleEntscheidungenGetroffen())
                    return default(ETypeOfToleranzreihe?);
                // Written to the backing field, not Points, so no PropertyChanged fires in the
                // middle of a recalculation.
                _points = _entscheidungenRealisierbareTolReihe.GetPoints();
                sumOfPoints = _points;

                return _entscheidungenRealisierbareTolReihe.GetResult(_points);
            }
            catch (Exception)
            {
                // The backing field again: through the setter the handler would recalculate, fail
                // again and recurse without end.
                _points = null;
                return default(ETypeOfToleranzreihe?);
            }
        }

        private void CmdResetEingaben_Execute(object obj)
        {
            // Each setter calls NotifyPropertyChanged, so each of these assignments can trigger
            // its own recalculation and publish.
            QsErweitertePruefung = default(EntscheidungenRealisierbareTolReihe.E_QsPruefung?);
            QsUeblichePruefungen = false;
            Verpackung = default(EntscheidungenRealisierbareTolReihe.E_Verpackung?);
            EinlegeTeile = default(EntscheidungenRealisierbareTolReihe.E_EinlegeTeile?);
            FertBedFertigung = default(EntscheidungenRealisierbareTolReihe.E_FertBedingungenFert?);
            FertBedMasch = default(EntscheidungenRealisierbareTolReihe.E_FertBedingungenMasch?);
            Personal = default(EntscheidungenRealisierbareTolReihe.E_Personal?);
            TypWare = default(EntscheidungenRealisierbareTolReihe.E_Typware?);
            WkzAnforderung = default(EntscheidungenRealisierbareTolReihe.E_Werkzeug?);
            FtkMitComputerunterstuetzung = false;
            FtkGeringeAnzahlEngTolMasze = false;
            FrmMaszhaltigRelEigenschaften = false;
            KeinRecyclatZusatz = false;
            HandlingsGeraete = false;
            QsUeblichePruefungen = false;
        }

        private void RealisierbareToleranzreiheViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Without this guard, setting the text inside UpdateResultToleranzreiheAsText would
            // re-enter this handler endlessly.
            if (e.PropertyName == "ResultToleranzReiheAsText")
                return;
            ETypeOfToleranzreihe? result;
            UpdateResultToleranzreiheAsText(out result);
            // A null result is also published; it means no series could be determined.
            _eventAggregator.GetEvent<RealisierbareTolReiheChangedEvent>().Publish(result);
        }

        private void UpdateResultToleranzreiheAsText(out ETypeOfToleranzreihe? result)
        {
            int? sumOfPoints;
            result = ResultOfRealisierbareToleranzReihe(out sumOfPoints);
            // If GetResult yields a series, its readable text is shown. If there is no series but
            // the sum is known, say 7 points, the critical-check message appears because 7 <= 9.
            // With 12 points, or with no sum, the text is cleared.
            if (result != null)
                ResultToleranzReiheAsText = ItemTolReiheViewModel.GetTypeAsReadableText(result.Value);
            else if (sumOfPoints != null && sumOfPoints.Value <= 9)
                ResultToleranzReiheAsText = TaldeVan.Language.Properties.Resources.KritischePruefungBedingungen;
            else ResultToleranzReiheAsText = null;
        }
    }
}

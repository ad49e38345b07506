/*
 * Row for a nominal size and its possible manufacturing deviation. A change to the size, the
 * required value, the tool-bound flag, the wall-thickness flag or the selected series reruns
 * UpdateMöglicheWerte with this type, which uses the limit deviation tolerances. Then the
 * dependent properties and "Item[]" are raised. A wall-thickness size forces the row to not
 * tool-bound and disables that choice.
 */
using TaldeVan.Definitions;
using TaldeVan.DataModel.Core;
using TaldeVan.Ui.ItemViewModels;
using System.Windows.Media;
using TaldeVan.Language.Properties;

namespace TaldeVan.Ui.ItemViewModels.ListItems
{
    public class ItemNennmaßViewModel : ItemMaszBaseViewModel
    {
        #region -------- members ---------------

        bool _isWanddickenMasz;
        private double? _möglichesFertigungsAbmaß;
        private double? _nennMaß;

        #endregion

        #region -------- Properties ------------

        public string Bemerkungen
        {
            get;
            set;
        }

        public bool CanSelecWerkzeuggebundenFuerNennmasz
        {
            get { return !_isWanddickenMasz; }
        }

        public override Brush BrushOfCompareAbmaße
        {
            get
            {
                if (_möglichesFertigungsAbmaß != null && ErforderlichesMaß != null)
                {
                    // Green when the possible deviation is at most the required one; coral
                    // otherwise, so 0.3 possible against 0.2 required gives coral.
                    if (_möglichesFertigungsAbmaß <= ErforderlichesMaß)
                    {
                        return Brushes.LightGreen;
                    }
                    else
                    {
                        return Brushes.LightCoral;
                    }
                }
                return Brushes.Transparent;
            }
        }

		public override double? ErforderlichesMaß
		{
			get { return _erforderlichesMaß; }
			set 
			{ 
				if (SetField(ref _erforderlichesMaß, value))
				{
					// The out argument is the backing field itself, so the field holds the new
					// deviation as soon as the base method writes it.
					UpdateMöglicheWerte<ItemNennmaßViewModel>(_nennMaß, out _möglichesFertigungsAbmaß);
					UpdatePropertiesOfItemPropertyChanged();
				}
			}
		}

        public override string Column3HeaderText
        {
            get
            {
                return TaldeVan.Language.Properties.Resources.MoeglFertigungsAbmasze_pmMM;
            }
        }

		public override ItemTolReiheViewModel GewaehlteToleranzreihe
		{
			get { return _gewaehlteToleranzreiheViewmodel; }
			set
			{
				if (SetField(ref _gewaehlteToleranzreiheViewmodel, value))
				{
					UpdateMöglicheWerte<ItemNennmaßViewModel>(_nennMaß, out _möglichesFertigungsAbmaß);
					UpdatePropertiesOfItemPropertyChanged();
				}
			}
		}

        public string GewaehlteToleranzreihenBezeichnung
        {
            get { return GewaehlteToleranzreihe.Bezeichnung; }
        }

        public bool IsWanddickenMasz
        {
            get { return _isWanddickenMasz; }
            set 
            { 
                if (SetField(ref _isWanddickenMasz, value))
                {
                    if (_isWanddickenMasz)
                    {
                        // Clearing the tool-bound flag runs that setter's own recompute if the
                        // flag changed; the recompute below then covers the wall-thickness change
                        // itself.
                        IsWerkzeuggebunden = false;
                    }

					UpdateMöglicheWerte<ItemNennmaßViewModel>(_nennMaß, out _möglichesFertigungsAbmaß);
					UpdatePropertiesOfItemPropertyChanged();
                }
            }
        }
        public override bool IsWerkzeuggebunden
        {
            get { return base.IsWerkzeuggebunden; }
            set 
			{ 
				if (SetField(ref _isWerkzeuggebunden, value))
				{
					UpdateMöglicheWerte<ItemNennmaßViewModel>(_nennMaß, out _möglichesFertigungsAbmaß);
					UpdatePropertiesOfItemPropertyChanged();
				}
			}
		}

		public override double? Maß
		{
			get { return _nennMaß; }
		}

		public override string MaszBezeichnung
		{
			get { return TaldeVan.Language.Properties.Resources.Nenngroessenmasz; }
		}

		public double? MöglichesFertigungsAbmaß
		{
			get { return _möglichesFertigungsAbmaß; }
			set 
			{ 
				SetField(ref _möglichesFertigungsAbmaß, value); 
			}
		}

        public override void UpdateMöglicheWerte<TItem>(double? nennmaß, out double? möglichesFertigungsAbmaß)
		{
			base.UpdateMöglicheWerte<TItem>(nennmaß, out möglichesFertigungsAbmaß);
			// Assigned through the property after the base call has already written the same value
			// into the field through the out argument.
			MöglichesFertigungsAbmaß = möglichesFertigungsAbmaß;
			OnPropertyChanged(nameof(BrushOfCompareAbmaße));
		}

		public double? NennMaß
		{
            get { return _nennMaß; }
            set
			{
                if (SetField(ref _nennMaß, value))
                {
                    // When CheckMaß returns false the size is discarded, and NennMaß is raised
                    // here so the view shows the cleared value instead of the rejected entry.
                    if (!_demoVersionProvider.CheckMaß(_nennMaß, 5, 55, out double? masz))
                    {
                        _nennMaß = null;
                        OnPropertyChanged(nameof(NennMaß));
                    }

					UpdateMöglicheWerte<ItemNennmaßViewModel>(_nennMaß, out _möglichesFertigungsAbmaß);
					UpdatePropertiesOfItemPropertyChanged();
                }
			}
		}

		public string Vereinbarungspflicht
		{
			get 
			{
				if (_nennMaß == null)
				{
					return null;
				}

				// Material-dependent series always require an agreement. Other series require one
				// only for wall-thickness sizes, and an empty size gives no answer.
				if (GewaehlteToleranzreihe != null && (GewaehlteToleranzreihe.ToleranzReihe.Typ == ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TBM || GewaehlteToleranzreihe.ToleranzReihe.Typ == ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TFS))
				{
					return TaldeVan.Language.Properties.Resources.Klein_Ja;
				}

				return IsWanddickenMasz == false ? TaldeVan.Language.Properties.Resources.Klein_Nein : TaldeVan.Language.Properties.Resources.Klein_Ja; 
			}
		}

		public override object this[string key]
		{
			get
			{
				// VereinbarungsPflicht cells depend only on the wall-thickness flag passed here,
				// not on the selected series.
				return Indexer(key, _nennMaß, IsWerkzeuggebunden, GuiManagerDinIso.Instance.GetGrenzabmaszToleranzen(), IsWanddickenMasz);
			}
		}

		protected override void UpdatePropertiesOfItemPropertyChanged()
		{
			// Raises every property that depends on the size, the flags or the series, including
			// "Item[]" for the indexer cells, before the base adds its brush notification.
			OnPropertyChanged(nameof(CanSelecWerkzeuggebundenFuerNennmasz));
			OnPropertyChanged(nameof(Vereinbarungspflicht));
			OnPropertyChanged(nameof(MöglichesFertigungsAbmaß));
			OnPropertyChanged(nameof(BrushOfCompareAbmaße));
			OnPropertyChanged("Item[]");
			OnPropertyChanged(nameof(Vereinbarungspflicht));

			base.UpdatePropertiesOfItemPropertyChanged();
		}
		#endregion

		#region -------- Methods ---------------

		/// <summary>
		/// Assigns the series without SetField, recompute or notifications, unlike the
		/// GewaehlteToleranzreihe setter. MöglichesFertigungsAbmaß keeps its old value until the
		/// next change runs UpdateMöglicheWerte.
		/// </summary>
		public void SetGewaehlteToleranzreihe(ItemTolReiheViewModel itemTolReiheViewModel)
        {
            _gewaehlteToleranzreiheViewmodel = itemTolReiheViewModel;
        }

		#endregion
	}
}

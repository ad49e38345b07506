/*
 * Row for direct position tolerancing, with the distance nominal size as its Maß. Any change of
 * that size, the required value, the tool-bound flag or the selected series recomputes the
 * possible tolerance diameter through the cylindrical zone branch of the base UpdateMöglicheWerte.
 * The result is kept in _möglicherToleranzDurchmesser and compared with the required value to
 * colour the row. The indexer fills the table cells from the cylindrical zone tolerances.
 */
using TaldeVan.Definitions;
using TaldeVan.DataModel.Core;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;
using TaldeVan.Ui.ItemViewModels;
using TaldeVan.Language.Properties;

namespace TaldeVan.Ui.ItemViewModels.ListItems
{
    public class ItemDirektePosTolerierungViewModel : ItemMaszBaseViewModel
    {
        #region -------- members ---------------

        private double? _abstandsNennmasz;
        private double? _möglicherToleranzDurchmesser;

        #endregion

        #region -------- Properties ------------

        public override double? ErforderlichesMaß
        {
            get { return _erforderlichesMaß; }
            set 
            {
                if (SetField(ref _erforderlichesMaß, value))
				{
					// Unlike the base setter, a change of the required value also triggers a
					// recompute, passing this type so the cylindrical zone branch runs.
					UpdateMöglicheWerte<ItemDirektePosTolerierungViewModel>(_abstandsNennmasz, out double? möglicherToleranzDurchmesser);
                    UpdatePropertiesOfItemPropertyChanged();
                }
            }
        }

        public double? AbstandsNennmasz
        {
            get { return _abstandsNennmasz; }
            set 
            {
                if (SetField(ref _abstandsNennmasz, value))
                {
					// When CheckMaß returns false the entered size is discarded as null. The
					// notification below lets bindings show the value as it is after this check.
					if (!_demoVersionProvider.CheckMaß(_abstandsNennmasz, 5, 30, out double? masz))
					{
						_abstandsNennmasz = null;
					}

					OnPropertyChanged(nameof(AbstandsNennmasz));
					UpdateMöglicheWerte<ItemDirektePosTolerierungViewModel>(_abstandsNennmasz, out double? möglicherToleranzDurchmesser);
                    UpdatePropertiesOfItemPropertyChanged();
                }
            }
        }

        public override void UpdateMöglicheWerte<TItem>(double? nennmaß, out double? möglicherToleranzDurchmesser)
        {
            // The result is stored before the notifications so the brush getter compares against
            // the new diameter.
            base.UpdateMöglicheWerte<TItem>(nennmaß, out möglicherToleranzDurchmesser);
            _möglicherToleranzDurchmesser = möglicherToleranzDurchmesser;
            OnPropertyChanged(nameof(MöglicherToleranzDurchmesser));
            OnPropertyChanged(nameof(BrushOfCompareAbmaße));
        }

        public string Bemerkungen
        {
            get;
            set;
        }

        public override string Column3HeaderText
        {
            get
            {
                return TaldeVan.Language.Properties.Resources.MoeglTolDurchmesser_MM;
            }
        }

		public override ItemTolReiheViewModel GewaehlteToleranzreihe
		{
			get { return _gewaehlteToleranzreiheViewmodel; }
			set 
			{ 
				if (SetField(ref _gewaehlteToleranzreiheViewmodel, value))
				{
                    UpdateMöglicheWerte<ItemDirektePosTolerierungViewModel>(_abstandsNennmasz, out double? möglicherToleranzDurchmesser);
                    UpdatePropertiesOfItemPropertyChanged();
                }
			}
		}

        public string GewaehlteToleranzreihenBezeichnung
        {
            // Dereferences GewaehlteToleranzreihe, so a series must be selected before this is
            // read.
            get { return GewaehlteToleranzreihe.Bezeichnung; }
        }

        public override bool IsWerkzeuggebunden
        {
            get { return _isWerkzeuggebunden; }
            set 
            { 
                if (SetField(ref _isWerkzeuggebunden, value))
                {
					UpdateMöglicheWerte<ItemDirektePosTolerierungViewModel>(_abstandsNennmasz, out double? möglicherToleranzDurchmesser);
					UpdatePropertiesOfItemPropertyChanged();
                }
            }
        }
        protected override void UpdatePropertiesOfItemPropertyChanged()
        {
            base.UpdatePropertiesOfItemPropertyChanged();
            OnPropertyChanged(nameof(MöglicherToleranzDurchmesser));
            // "Item[]" is the WPF binding name for indexer values, so every keyed cell re-reads
            // Indexer.
            OnPropertyChanged("Item[]");
        }

		public override double? Maß
		{
			get { return _abstandsNennmasz; }
		}

		public double? MöglicherToleranzDurchmesser
        {
            get { return _möglicherToleranzDurchmesser; }
            set { SetField(ref _möglicherToleranzDurchmesser, value); }
		}

		#endregion
		#region -------- Indexer ---------------

		public override object this[string key]
		{
			// No wall-thickness flag is passed, so VereinbarungsPflicht keys read no whenever the
			// indexer gets past its null checks.
			get { return Indexer(key, _abstandsNennmasz, IsWerkzeuggebunden, GuiManagerDinIso.Instance.GetZylindrischeTolZonenToleranzen(), null); }
		}

		#endregion

		public ItemDirektePosTolerierungViewModel()
        {
        }

		public override Brush BrushOfCompareAbmaße
		{
			get
			{
				// Green when the possible diameter does not exceed the required one (0.2 against
				// 0.3); coral when it does (0.4 against 0.3); transparent while either value is
				// missing.
				if (_möglicherToleranzDurchmesser != null && ErforderlichesMaß != null)
				{
					if (_möglicherToleranzDurchmesser <= ErforderlichesMaß)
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
	}
}

/*
 * Holds one list item for a form tolerance: a nominal spacing size, remarks, a line-or-surface
 * flag and a tolerance value. Setting the size checks it, may clear it, then recomputes the
 * tolerance through UpdateMöglicheWerte and raises change notices for the view.
 */
using TaldeVan.Language.Properties;

namespace TaldeVan.Ui.ItemViewModels.ListItems
{
    public class ItemProfilFormAbwViewModel : ItemMaszBaseViewModel
    {
        private double? _abstandsNennmaß;
        
        public double? AbstandsNennmaß
        {
            get { return _abstandsNennmaß; }
            set 
            {
                if(SetField(ref _abstandsNennmaß, value, nameof(AbstandsNennmaß)))
                {
                    // CheckMaß is given the bounds 50 and 120; when it reports failure the size
                    // becomes null, and the tolerance is then recomputed from null.
                    if (!_demoVersionProvider.CheckMaß(_abstandsNennmaß, 50, 120, out double? fixedNennmaß))
                        _abstandsNennmaß = null;

                    OnPropertyChanged(nameof(AbstandsNennmaß));
                    // The field itself is the out target, so the computed tolerance bypasses the
                    // Toleranzwert setter.
                    UpdateMöglicheWerte<ItemProfilFormAbwViewModel>(_abstandsNennmaß, out _toleranzWert);
                    OnPropertyChanged(nameof(Toleranzwert));
                    UpdatePropertiesOfItemPropertyChanged();
                }
            }
        }

        public string Bemerkungen { get; set; }

		
        private bool? _flächenFormToleranz;
        /// <summary>
        /// false: Linientoleranz
        /// true: Flächentoleranz
        /// </summary>
        public bool? FlächenFormToleranz
        {
            get { return _flächenFormToleranz; }
            set 
            {
                SetField(ref _flächenFormToleranz, value, nameof(FlächenFormToleranz)); 
                // Raised after every assignment, even an unchanged one, so the type text follows
                // the flag.
                OnPropertyChanged(nameof(ToleranzTypAsString));
            }
        }

        private double? _toleranzWert;
        public double? Toleranzwert
        {
            get { return _toleranzWert; }
            set { SetField(ref _toleranzWert, value, nameof(Toleranzwert)); }
        }

        public string ToleranzTypAsString
        {
            get
            {
                if (_flächenFormToleranz is null) return null;
                if (_flächenFormToleranz == false) return Resources.LinienFormtoleranz;
                else return Resources.FlaechenFormToleranz;
            }
        }

        public override void UpdateMöglicheWerte<TItem>(double? nennmaß, out double? toleranzWert)
        {
            // The base call fills toleranzWert; it is stored and the comparison brush refreshed
            // too.
            base.UpdateMöglicheWerte<TItem>(nennmaß, out toleranzWert);

            _toleranzWert = toleranzWert;
            OnPropertyChanged(nameof(Toleranzwert));
            OnPropertyChanged(nameof(BrushOfCompareAbmaße));
        }
    }
}

/*
 * Display row for one processing shrinkage value of a moulding material. The usable flag is fixed
 * at construction: it switches the text brush to gray and the range text to "...". The other
 * properties format the material and processing values for the view.
 */
using Telvibex.Common.App.Settings;
using Telvibex.MVVM;
using TaldeVan.DataModel.Core;
using TaldeVan.Shared.Domain;
using System;
using System.Linq;

using Resources = TaldeVan.Language.Properties.Resources;

namespace TaldeVan.Ui.ItemViewModels
{
	public class ItemVerarbSchwindungsWertViewModel : BaseViewmodel
	{
		private bool _nutzbar;

		public ItemVerarbSchwindungsWertViewModel(bool nutzbar)
		{
			_nutzbar = nutzbar;
		}

		public System.Windows.Media.Brush BrushDependsOnVersion
		{
			get
			{
				if (!_nutzbar)
				{
					return System.Windows.Media.Brushes.LightGray;
				}

				return System.Windows.Media.Brushes.Black;
			}
		}

		public FormStoffe FormStoff { get; set; }

		public bool Nutzbar
		{
			get { return _nutzbar; }
		}

		public string SonstigeAngaben
		{
			get
			{
				// Only the material property keyed "ShoreHaerte" is shown; without it the column
				// stays empty.
				if (FormStoff == null || !FormStoff.StoffEigenschaftswerte.Any())
				{
					return null;
				}

				StoffEigenschaftswerte stoffEigenschaftsWert = FormStoff.StoffEigenschaftswerte.FirstOrDefault(m => m.Stoffeigenschaften.Key == "ShoreHaerte");

				if (stoffEigenschaftsWert == null)
				{
					return null;
				}

				// An empty upper bound shows only the lower value. Otherwise both bounds are shown
				// as a range, so 70 and 80 give the label followed by "70 ... 80".
				if (string.IsNullOrEmpty(stoffEigenschaftsWert.WertBis))
				{
					return Resources.ShoreHaerte_DP + " " + stoffEigenschaftsWert.WertVon;
				}

				return Resources.ShoreHaerte_DP + " " + stoffEigenschaftsWert.WertVon + " ... " + stoffEigenschaftsWert.WertBis;
			}
		}

		public VerarbeitungsEigenschaftsWerte VerarbeitungsEigenschaftsWert { get; set; }

		public string VerarbSchwindungsBereich
		{
			get
			{
				if (!_nutzbar)
				{
					return "...";
				}

				return  VerarbeitungsEigenschaftsWert.WertVon +" ... " + VerarbeitungsEigenschaftsWert.WertBis ;
			}
		}

		public string Verfahren
		{
			get
			{
				// A German UI takes the German process name; all other languages take the English
				// one.
				if (UserSettingsProvider.GetLanguage().ToLower().StartsWith("de"))
				{
					return VerarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Fertigungsverfahren.Bezeichnung;
				}
				return VerarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Fertigungsverfahren.BezeichnungEn;
			}
		}

		public string KurzzeichenKomplettProperty => DmFormstoff.GetKurzzeichenKomplett(FormStoff, Language);
	}
}

/*
 * Wraps one tolerance series for selection lists and shows its type as localized text.
 */
using Telvibex.MVVM;
using TaldeVan.Definitions;
using TaldeVan.Domain;

namespace TaldeVan.Ui.ItemViewModels
{
	public class ItemTolReiheViewModel : BaseViewmodel
	{
		#region -------- members ---------------

		private ToleranzReihe _toleranzReihe;

		#endregion

		public string Bezeichnung
		{
			// Reads _toleranzReihe.Typ directly, so ToleranzReihe must be set before this is
			// bound.
			get { return GetTypeAsReadableText(_toleranzReihe.Typ); }
		}

		public ToleranzReihe ToleranzReihe
		{
			get { return _toleranzReihe; }
			set { _toleranzReihe = value; }
		}

		/// <summary>
		/// Maps each of the four series types to its localized name; any other value yields null.
		/// </summary>
		public static string GetTypeAsReadableText(ETypeOfToleranzreihe typ)
		{
			switch (typ)
			{
				case ETypeOfToleranzreihe.Vorstand_TFS:
					return TaldeVan.Language.Properties.Resources.Genaufertigung;
				case ETypeOfToleranzreihe.Vorstand_TBM:
					return TaldeVan.Language.Properties.Resources.Normalfertigung;
				case ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TBM:
					return TaldeVan.Language.Properties.Resources.Praezisionsfertigung;
				case ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TFS:
					return TaldeVan.Language.Properties.Resources.PraezisionsSonderfertigung;
				default:
					return null;
			}
		}


	}
}

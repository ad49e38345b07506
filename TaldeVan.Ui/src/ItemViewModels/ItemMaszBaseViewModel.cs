/*
 * Base for the measurement rows in the tolerance tables. Each subclass exposes one size through
 * Maß and, when that size, the required value, the tool-bound flag or the selected series changes,
 * calls UpdateMöglicheWerte with its own type as TItem. The generic argument picks the branch:
 * nominal sizes use limit deviation tolerances, direct position tolerancing uses cylindrical zone
 * tolerances, and profile form uses a fixed size table. Indexer builds the cells that views read
 * through string keys. Subclasses raise "Item[]" so those cells refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvibex.MVVM;
using System.Windows;
using System.Windows.Media;
using Telvibex.PrismServices;
using Telvibex.Common.App.Settings;
using TaldeVan.Shared.Ui.Provider;
using TaldeVan.Definitions;
using TaldeVan.DataModel.Core;
using TaldeVan.Domain;
using TaldeVan.Ui.ViewModels.Tabs;
using TaldeVan.Ui.ItemViewModels.ListItems;

namespace TaldeVan.Ui.ItemViewModels
{
    public abstract class ItemMaszBaseViewModel : BaseViewmodel
    {
        protected readonly DinIso20457DemoVersionProvider _demoVersionProvider = null;
        /// <summary>
        /// Backing fields are protected because subclasses override the properties and write these
        /// fields through SetField with their own recompute steps.
        /// </summary>
        protected double? _erforderlichesMaß;
        protected ItemTolReiheViewModel _gewaehlteToleranzreiheViewmodel = null;
        protected bool _isWerkzeuggebunden;

        public ItemMaszBaseViewModel()
        {
            _demoVersionProvider = PrismServiceManager.Instance.Resolve<DinIso20457DemoVersionProvider>();
        }

        #region -------- Properties ------------

        public virtual Brush BrushOfCompareAbmaße
        {
            get { return Brushes.Transparent; }
        }

        public virtual string Column3HeaderText
        {
            get { return null; }
        }

		public virtual double? ErforderlichesMaß
		{
			get { return _erforderlichesMaß; }
		    // The required value only changes the comparison colour, not the possible deviation,
		    // so the base setter only re-raises the brush.
		    set { if (SetField(ref _erforderlichesMaß, value)) OnPropertyChanged(nameof(BrushOfCompareAbmaße)); }
		}

		public virtual ItemTolReiheViewModel GewaehlteToleranzreihe
		{
			get { return _gewaehlteToleranzreiheViewmodel; }
            // With TItem as this base type none of the branches in UpdateMöglicheWerte match, so
            // the out value is null; both subclasses override this setter to pass their own type.
            set { if (SetField(ref _gewaehlteToleranzreiheViewmodel, value, nameof(GewaehlteToleranzreihe))) { UpdateMöglicheWerte<ItemMaszBaseViewModel>(Maß, out double? möglichesFertigungsAbmaß); OnPropertyChanged(nameof(BrushOfCompareAbmaße)); UpdatePropertiesOfItemPropertyChanged(); } }
		}

		public virtual bool IsWerkzeuggebunden
		{
			get { return _isWerkzeuggebunden; }
            set { if (SetField(ref _isWerkzeuggebunden, value)) { UpdateMöglicheWerte<ItemMaszBaseViewModel>(Maß, out double? möglichesFertigungsAbmaß); OnPropertyChanged(nameof(BrushOfCompareAbmaße)); } }
		}

        public virtual double? Maß
        {
            get { return null; }
        }

        public virtual string MaszBezeichnung
        {
            get { return null; }
        }

        public virtual object this[string key]
		{
			get { return null; }
		}

        #endregion

        #region -------- Methods ---------------

        /// <summary>
        /// Sets value to null first, so every early return reports null. For profile form the value
        /// comes from size bands: for example, nennmaß 75 falls in (30, 100] and yields 1, while a
        /// size above 1000 matches no band and falls through to null. That branch also gives null
        /// unless the project allows profile tolerancing and has a general tolerance group.
        /// </summary>
        public virtual void UpdateMöglicheWerte<TItem>(double? nennmaß, out double? value) where TItem : ItemMaszBaseViewModel
		{
			value = null;

			if (nennmaß == null)
			{
				return;
			}

			if (typeof(TItem) == typeof(ItemNennmaßViewModel))
			{
				List<Toleranzen> grenzabmaszToleranzen = GuiManagerDinIso.Instance.GetGrenzabmaszToleranzen();

				if (grenzabmaszToleranzen == null)
				{
					return;
				}

				double fertigungsAbmaß = 0;

				// 0 is the only success code; -1, -2 or any other result leaves value null.
				if (GetMoeglichesAbmaszBySelectedToleranzreihe(grenzabmaszToleranzen, IsWerkzeuggebunden, nennmaß, ref fertigungsAbmaß) == 0)
				{
					value = fertigungsAbmaß;
					return;
				}
			}

			else if (typeof(TItem) == typeof(ItemDirektePosTolerierungViewModel))
			{
				if (TaldeVanProjectViewModel.Instance.ToleranzGruppeAllgemeinToleranzen == null)
				{
					return;
				}

				List<Toleranzen> zylindrischeTolZonenToleranzen = GuiManagerDinIso.Instance.GetZylindrischeTolZonenToleranzen();

				if (zylindrischeTolZonenToleranzen == null)
				{
					return;
				}

				double moeglTolDurchmesser = 0;

				if (GetMoeglichesAbmaszBySelectedToleranzreihe(zylindrischeTolZonenToleranzen, IsWerkzeuggebunden, nennmaß, ref moeglTolDurchmesser) == 0)
				{
					value = moeglTolDurchmesser;
					return;
				}
			}

			else if (typeof(TItem) == typeof(ItemProfilFormAbwViewModel))
			{
				if (!TaldeVanProjectViewModel.Instance.ProfilformTolerierungIstPrinzipiellMöglich || TaldeVanProjectViewModel.Instance.ToleranzGruppeAllgemeinToleranzen == null)
				{
					return;
				}
                if (nennmaß <= 30)
				{
					value = 0.5;
					return;
				}
				else if (nennmaß > 30 && nennmaß <= 100)
				{
					value = 1;
					return;
				}
				else if (nennmaß > 100 && nennmaß <= 250)
				{
					value = 2;
					return;
				}
				else if (nennmaß > 250 && nennmaß <= 400)
				{
					value = 4;
					return;
				}
				else if (nennmaß > 400 && nennmaß <= 1000)
				{
					value = 6;
					return;
				}
			}

			// Grenzabmaße, sowie Zentrumsabstände unzulässig. Siehe ISO/DIS 20457:2017 4.5, 4.9
			value = null;
		}
			
		/// <summary>
		/// Returns -2 when no series is selected or an input is null and -1 when the domain call
		/// throws. In both of these cases moeglichesAbmasz is left unchanged. Otherwise it passes
		/// on the domain's own code.
		/// </summary>
		protected int GetMoeglichesAbmaszBySelectedToleranzreihe(List<Toleranzen> moeglicheToleranzreihenAbmasze, bool isWerkzeuggebunden, double? masz, ref double moeglichesAbmasz)
		{
			try
			{
				if (_gewaehlteToleranzreiheViewmodel == null || moeglicheToleranzreihenAbmasze == null || masz == null)
				{
					return -2;
				}

				return TaldeVanProjectViewModel.Instance.DomainProject.GetMoeglichesAbmaszBySelectedToleranzreihe(moeglicheToleranzreihenAbmasze, _gewaehlteToleranzreiheViewmodel.ToleranzReihe, isWerkzeuggebunden, masz, ref moeglichesAbmasz);
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Resolves a key made of a prefix plus a column index. Candidates are narrowed in three
		/// steps: the tolerances of all series for the project's total score, then those whose size
		/// range contains masz, then those whose context matches the tool-bound flag. They are
		/// sorted by tolerance group designation, descending, so column indexes follow that order.
		/// A null size or no general tolerance group yields null for every key.
		/// </summary>
		protected object Indexer(string key, double? masz, bool werkzeugGebunden, List<Toleranzen> toleranzen, bool? wandickenMasz)
		{
			if (masz == null || TaldeVanProjectViewModel.Instance.ToleranzGruppeAllgemeinToleranzen == null)
			{
				return null;
			}

			List<Toleranzen> moeglTolAbmaßeFilteredByToleranzgruppe = TaldeVanProjectViewModel.Instance.DomainProject.GetToleranzenAllerToleranzreihenByGesamtpunktzahl(toleranzen);
			
			if (moeglTolAbmaßeFilteredByToleranzgruppe == null)
			{
				return null;
			}

			moeglTolAbmaßeFilteredByToleranzgruppe = moeglTolAbmaßeFilteredByToleranzgruppe.Where(m => DmToleranz.IstDasMaßImBereich(m.Maszbereiche.Designation, masz) == true).ToList();

			ETypeOfMaszKontext typeOfMaszKontext = werkzeugGebunden ? ETypeOfMaszKontext.WerkzeugGebunden : ETypeOfMaszKontext.NichtWerkzeugGebunden;

			moeglTolAbmaßeFilteredByToleranzgruppe = moeglTolAbmaßeFilteredByToleranzgruppe.Where(m => m.MaszKontext == (int)typeOfMaszKontext).OrderByDescending(m => m.ToleranzGruppen.Designation).ToList();

			if (key.StartsWith("TG."))
			{
				// "TG.3" gives index 3. An index past the filtered list returns null.
				int itemIndex = Convert.ToInt32(key.Substring("TG.".Length));

				if (itemIndex < moeglTolAbmaßeFilteredByToleranzgruppe.Count)
				{
					return moeglTolAbmaßeFilteredByToleranzgruppe[itemIndex].ToleranzGruppen.Designation;
				}

				return null;
			}

			if (key.StartsWith("BackgroundBrush."))
			{
				int itemIndex = Convert.ToInt32(key.Substring("BackgroundBrush.".Length));

				// The column matching the selected series, by the 0 to 3 mapping in
				// IndexOfGewaehlteTolreihe, is highlighted. With no series selected the index is
				// null and every column gets the default brush.
				if (itemIndex == IndexOfGewaehlteTolreihe(_gewaehlteToleranzreiheViewmodel?.ToleranzReihe?.Typ))
				{
					return Brushes.LightSkyBlue;
				}
				else
				{
					return GuiManagerDinIso.Instance.DefaultBackgroundBrushMaszDetails;
				}
			}

			if (key.StartsWith("MoeglichesMasz."))
			{
				int itemIndex = Convert.ToInt32(key.Substring("MoeglichesMasz.".Length));

				if (itemIndex < moeglTolAbmaßeFilteredByToleranzgruppe.Count)
				{
					// "0.###" keeps up to three decimals and drops trailing zeros: 0.25 shows as
					// "0.25" and 1.0 as "1".
					return moeglTolAbmaßeFilteredByToleranzgruppe[itemIndex].Wert.ToString("0.###");
				}

				return null;
			}

			if (key.StartsWith("VereinbarungsPflicht."))
			{
				// Only the prefix matters here; a null wall-thickness flag counts as no.
				if (wandickenMasz == null || (bool)wandickenMasz == false)
				{
					return TaldeVan.Language.Properties.Resources.Klein_Nein;
				}
				else
				{
					return TaldeVan.Language.Properties.Resources.Klein_Ja;
				}
			}

			return null;
		}

		protected virtual void UpdatePropertiesOfItemPropertyChanged()
		{
			OnPropertyChanged(nameof(BrushOfCompareAbmaße));
		}

		/// <summary>
		/// Maps the four series types to the column order used by the BackgroundBrush keys. Any
		/// other type, or null, gives null, which matches no column.
		/// </summary>
		int? IndexOfGewaehlteTolreihe(ETypeOfToleranzreihe? typeOfToleranzreihe)
		{
			if (typeOfToleranzreihe == null)
			{
                return null;
            }

			switch ((ETypeOfToleranzreihe)typeOfToleranzreihe)
			{
				case ETypeOfToleranzreihe.Vorstand_TBM:
					return 0;
				case ETypeOfToleranzreihe.Vorstand_TFS:
					return 1;
				case ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TBM:
					return 2;
				case ETypeOfToleranzreihe.Materialabhaengiger_Vorstand_TFS:
					return 3;
			}
			return null;
		}
		
		#endregion
	}
}

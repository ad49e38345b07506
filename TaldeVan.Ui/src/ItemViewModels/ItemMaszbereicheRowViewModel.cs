/*
 * One row of the size-range table: a tolerance group label in Column0 and the group's tolerance
 * values, read by column index through the indexer and formatted according to the tolerance
 * context.
 */
using Telvibex.Common.App.Settings;
using Telvibex.MVVM;
using TaldeVan.DataModel.Core;
using TaldeVan.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaldeVan.Ui.ItemViewModels
{
	public class ItemMaszbereicheRowViewModel : BaseViewmodel
	{
		#region -------- members ---------------

		private List<double> _toleranzWerte = new List<double>();

		#endregion

		public ItemMaszbereicheRowViewModel()
		{
		}

		#region -------- Properties ------------

		public string Column0
		{
			get
			{
				// TG9 is labelled without a tool-bound context.
				if (ToleranzGruppe != null && ToleranzGruppe.Designation == "TG9")
				{
						return ToleranzGruppe.Designation + " ";
				}
				else if (ToleranzGruppe == null)
				{
					return string.Empty;
				}

				// A German UI uses NW/W and other languages use NTS/TS; for example, TG5 not
				// tool-bound in German gives "TG5 (NW)".
				string kontext;
				if (UserSettingsProvider.GetLanguage().ToLower().StartsWith("de"))
				{
					kontext = MaszKontext == ETypeOfMaszKontext.NichtWerkzeugGebunden ? "NW" : "W";
				}
				else
				{
					kontext = MaszKontext == ETypeOfMaszKontext.NichtWerkzeugGebunden ? "NTS" : "TS";
				}

				return ToleranzGruppe.Designation + " (" + kontext + ")";
			}
		}

		public ETypeOfMaszKontext MaszKontext { get; set; }

		public bool Nutzbar { get; set; }

		public ToleranzGruppen ToleranzGruppe { get; set; }

		public ETypeOfToleranzKontext ToleranzKontext { get; set; }

		public List<double> ToleranzWerte
		{
			get { return _toleranzWerte; }
			set { _toleranzWerte = value; } 
		}

		#endregion

		#region -------- Indexer ---------------

		public string this[int index]
		{
			get
			{
				// The range check runs before Nutzbar, so columns beyond the value list show "-"
				// even on unusable rows, while existing columns of unusable rows show "...".
				if (index >= _toleranzWerte.Count)
				{
					return "-";
				}

				if (!Nutzbar)
				{
					return "...";
				}

				if (ToleranzKontext == ETypeOfToleranzKontext.MasstoleranzBeidseitig)
				{
					return string.Format("± {0:0.###}", _toleranzWerte[index]);
				}
				else if (ToleranzKontext == ETypeOfToleranzKontext.MasstoleranzEinseitig)
				{
					return string.Format("{0:0.###}", _toleranzWerte[index]);
				}

				// Any context other than the two size tolerances is shown as a diameter, so 0.1
				// becomes "Ø 0.1".
				return string.Format("Ø {0:0.###}", _toleranzWerte[index]);
			}
		}

		#endregion
	}
}

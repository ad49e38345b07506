/*
 * Builds the short designation of a molding material: the polymer abbreviation in the requested
 * language, joined with a string of its additives and their percentages. GetKurzzeichenKomplett
 * calls CreateStringZusatzStoffe first and gives up with null when that helper failed. Both
 * methods turn any exception into null, so callers must treat null as no designation rather than
 * as an empty one.
 */
#region Using Directives

using TaldeVan.DataModel.Core;

using System;
using System.Globalization;
using System.Linq;

#endregion

namespace TaldeVan.Shared.Domain
{
    public class DmFormstoff
    {
        #region Enties

        public FormStoffe FormStoff { get; set; }

        #endregion

        #region BeforeUI

        /// <summary>
        /// Joins each additive as abbreviation plus percentage with '+', wrapping the list in
        /// parentheses only when there are two or more: GF 30 alone gives "GF30", GF 30 with MD 10
        /// gives "(GF30+MD10)". An empty list gives an empty string, a failure null.
        /// </summary>
        private static string CreateStringZusatzStoffe(FormStoffe formStoff)
        {
            try
            {
                if (!formStoff.ZusatzStoffAnteile.Any())
                {
                    return string.Empty;
                }

                var count = formStoff.ZusatzStoffAnteile.Count();
                var zusatzStoffText = count > 1 ? "(" : string.Empty;

                foreach (ZusatzStoffAnteile zusatzStoffAnteil in formStoff.ZusatzStoffAnteile)
                {
                    // ProzentBis makes a range such as "10/30"; both forms are written
                    // culture-invariant, so 15.5 stays "15.5" in German too.
                    var prozent = zusatzStoffAnteil.ProzentBis != null
                        ? FormattableString.Invariant($"{zusatzStoffAnteil.ProzentVon}/{zusatzStoffAnteil.ProzentBis.Value}")
                        : $"{zusatzStoffAnteil.ProzentVon.ToString(CultureInfo.InvariantCulture)}";
                    zusatzStoffText = $"{zusatzStoffText}{zusatzStoffAnteil.ZusatzStoffe.Kuerzel}{prozent}+";
                }

                zusatzStoffText = zusatzStoffText.TrimEnd('+');
                if (count > 1)
                {
                    zusatzStoffText += ")";
                }

                return zusatzStoffText;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string GetKurzzeichenKomplett(FormStoffe formStoff, string language)
        {
            try
            {
                // Kurzbezeichnung incl. Zusatzstoffe
                string zusatzStoffe = CreateStringZusatzStoffe(formStoff);
                // Null: the additives could not be read, so no designation without them.
                if (zusatzStoffe == null)
                {
                    return null;
                }
                string kuerzel = language == "de"
                    ? formStoff.Polymere.Kuerzel
                    : formStoff.Polymere.KuerzelEn;

                if (string.IsNullOrWhiteSpace(kuerzel))
                {
                    kuerzel = formStoff.Polymere.Kuerzel;
                }

                if (string.IsNullOrEmpty(zusatzStoffe))
                {
                    return kuerzel;
                }

                // The additives go in before " FR" when it follows other text, so "PA66 FR" with
                // GF30 becomes "PA66-GF30 FR"; otherwise they are appended after a hyphen.
                int insertPos = kuerzel.IndexOf(" FR", StringComparison.CurrentCulture);

                return insertPos > 0
                    ? kuerzel.Insert(insertPos, $"-{zusatzStoffe}")
                    : $"{kuerzel}-{zusatzStoffe}";
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}

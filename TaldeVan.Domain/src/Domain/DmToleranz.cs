using System;
using System.Globalization;

namespace TaldeVan.Domain
{
    public static class DmToleranz
    {
        /// <summary>
        /// Reads the size-range designations of the tolerance tables as the screens show them:
        /// "≤1" (up to and including 1) and "&gt;1...3" (above 1 up to and including 3). Null for
        /// no size or a designation of another form.
        /// </summary>
        public static bool? IstDasMaßImBereich(string designation, double? masz)
        {
            if (masz == null)
            {
                return null;
            }

            if (designation.StartsWith("≤"))
            {
                return masz <= Zahl(designation.Substring(1));
            }

            var grenzen = designation.Split(new[] { "..." }, StringSplitOptions.None);
            if (grenzen.Length == 2 && grenzen[0].StartsWith(">"))
            {
                return masz > Zahl(grenzen[0].Substring(1)) && masz <= Zahl(grenzen[1]);
            }

            return null;
        }

        private static double Zahl(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}

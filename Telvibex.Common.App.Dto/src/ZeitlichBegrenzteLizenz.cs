/*
 * Plain data holder joining an order number and AblaufDatum with user and contact fields, with no
 * behavior.
 */
using System;

namespace Telvibex.Common.App.Dto
{
    public class ZeitlichBegrenzteLizenz
    {
        public string SoftwareName { get; set; }

        public string BestellNummer { get; set; }
        public DateTime AblaufDatum { get; set; }
        /// <summary>
        /// Null means no value is set, while the non-nullable DateTime properties default to
        /// DateTime.MinValue instead.
        /// </summary>
        public DateTime? LetzteAblaufEmailGesendet { get; set; }
        public string Anrede { get; set; }
        public string KundenNummer { get; set; }
        public string SwUserEMail { get; set; }
        public string Language { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public string UserId { get; set; }
        public DateTime KundenSettingsErstellt { get; set; }
        public string KundenSettingsComment { get; set; }
    }
}

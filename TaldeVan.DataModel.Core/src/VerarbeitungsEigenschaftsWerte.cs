/*
 * Entity for one processing value, stored as a WertVon–WertBis string pair. It links optionally to
 * a VerarbeitungsEigenschaften and to a FormStoffe through nullable ids and navigation properties.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    
    
    public partial class VerarbeitungsEigenschaftsWerte
    {
        public long Id { get; set; }
        /// <summary>
        /// The bounds are text, so comparing or ordering them numerically needs parsing first.
        /// </summary>
        public string WertVon { get; set; }
        public string WertBis { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public Nullable<long> VerarbeitungsEigenschaftenId { get; set; }
        public Nullable<long> FormStoffeId { get; set; }
    
        public virtual FormStoffe FormStoffe { get; set; }
        public virtual VerarbeitungsEigenschaften VerarbeitungsEigenschaften { get; set; }
    }
}

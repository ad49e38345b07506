/*
 * Entity for the share of a ZusatzStoffe within a FormStoffe, given as a percentage range with
 * audit fields. Both owners are optional links held as ids and navigation properties.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    
    
    public partial class ZusatzStoffAnteile
    {
        public long Id { get; set; }
        /// <summary>
        /// ProzentVon always holds a number, 0 if unset. ProzentBis may be null, so only the upper
        /// bound can be absent.
        /// </summary>
        public double ProzentVon { get; set; }
        public Nullable<double> ProzentBis { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public Nullable<long> ZusatzStoffeId { get; set; }
        public Nullable<long> FormStoffeId { get; set; }
    
        public virtual FormStoffe FormStoffe { get; set; }
        public virtual ZusatzStoffe ZusatzStoffe { get; set; }
    }
}

/*
 * Entity for one property value stored as a WertVon–WertBis pair. It belongs to a
 * Stoffeigenschaften and to an owner, which is a FormStoffe, a ZusatzStoffe or a Metalle row. Each
 * link is a nullable id plus a navigation property.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    
    
    public partial class StoffEigenschaftswerte
    {
        public long Id { get; set; }
        /// <summary>
        /// Both bounds are strings, so any numeric comparison or ordering of WertVon and WertBis
        /// needs parsing by the caller.
        /// </summary>
        public string WertBis { get; set; }
        public string WertVon { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public Nullable<long> StoffeigenschaftenId { get; set; }
        public Nullable<long> FormStoffeId { get; set; }
        /// <summary>
        /// The three owner ids are independent nullable fields. This class does not require that
        /// exactly one of them is set.
        /// </summary>
        public Nullable<long> ZusatzStoffeId { get; set; }
        public Nullable<long> MetalleId { get; set; }
    
        public virtual FormStoffe FormStoffe { get; set; }
        public virtual Metalle Metalle { get; set; }
        public virtual Stoffeigenschaften Stoffeigenschaften { get; set; }
        public virtual ZusatzStoffe ZusatzStoffe { get; set; }
    }
}

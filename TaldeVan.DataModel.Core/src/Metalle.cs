/*
 * Entity for a Metalle record with a Bezeichnung, audit fields and a state code. It collects the
 * StoffEigenschaftswerte whose MetalleId refers to it.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class Metalle
    {
        public Metalle()
        {
            this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
        }
    
        public long Id { get; set; }
        public string Bezeichnung { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
    
        /// <summary>
        /// The same value type also hangs off FormStoffe and ZusatzStoffe. The values for this
        /// metal are the rows that carry its id in MetalleId.
        /// </summary>
        public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
    }
}

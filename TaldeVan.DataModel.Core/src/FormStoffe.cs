/*
 * Entity that links a FormStoffe record to an optional Normen and an optional Polymere. It owns
 * three child collections: StoffEigenschaftswerte, ZusatzStoffAnteile and
 * VerarbeitungsEigenschaftsWerte. Each link is held twice, as a nullable id and as a navigation
 * property. Both are plain auto-properties that do not update each other.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class FormStoffe
    {
        /// <summary>
        /// All three sets start empty. Adding the same instance twice keeps a single entry.
        /// </summary>
        public FormStoffe()
        {
            this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
            this.ZusatzStoffAnteile = new HashSet<ZusatzStoffAnteile>();
            this.VerarbeitungsEigenschaftsWerte = new HashSet<VerarbeitungsEigenschaftsWerte>();
        }
    
        public long Id { get; set; }
        /// <summary>
        /// CreationContext is a bare int code with no values defined here, and it is 0 on a new
        /// object.
        /// </summary>
        public int CreationContext { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        /// <summary>
        /// Null means no norm is linked. Setting NormenId leaves the Normen property as it was, and
        /// the reverse is also true.
        /// </summary>
        public Nullable<long> NormenId { get; set; }
        public Nullable<long> PolymereId { get; set; }
    
        public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
        public virtual ICollection<ZusatzStoffAnteile> ZusatzStoffAnteile { get; set; }
        public virtual Normen Normen { get; set; }
        public virtual Polymere Polymere { get; set; }
        public virtual ICollection<VerarbeitungsEigenschaftsWerte> VerarbeitungsEigenschaftsWerte { get; set; }
    }
}

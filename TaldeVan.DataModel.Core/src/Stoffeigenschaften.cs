/*
 * Entity for a Stoffeigenschaften record with a Key, German and English names and descriptions,
 * group and value type codes, an optional Einheiten link and an optional Normen link. Its
 * collection holds the StoffEigenschaftswerte that point to it through StoffeigenschaftenId.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class Stoffeigenschaften
    {
        public Stoffeigenschaften()
        {
            // The set starts empty rather than null.
            this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
        }
    
        public long Id { get; set; }
        public string Beschreibung { get; set; }
        public string BeschreibungEn { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string NameEn { get; set; }
        /// <summary>
        /// TypeOfGroup and TypeOfValue are int codes. Both default to zero on a new object.
        /// </summary>
        public int TypeOfGroup { get; set; }
        public int TypeOfValue { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        /// <summary>
        /// EinheitenId and NormenId are optional links. Each is mirrored by a navigation property
        /// below, and this class does not keep the two in step.
        /// </summary>
        public Nullable<long> EinheitenId { get; set; }
        public Nullable<long> NormenId { get; set; }
    
        public virtual Einheiten Einheiten { get; set; }
        public virtual Normen Normen { get; set; }
        public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
    }
}

/*
 * Entity for a VerarbeitungsEigenschaften record with German and English Bezeichnung, a
 * TypeOfValue code and optional links to Einheiten, Fertigungsverfahren and Normen. Its collection
 * holds the VerarbeitungsEigenschaftsWerte that point to it.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class VerarbeitungsEigenschaften
    {
        public VerarbeitungsEigenschaften()
        {
            // The set starts empty so values can be added directly to a new instance.
            this.VerarbeitungsEigenschaftsWerte = new HashSet<VerarbeitungsEigenschaftsWerte>();
        }
    
        public long Id { get; set; }
        public string Bezeichnung { get; set; }
        public string BezeichnungEn { get; set; }
        /// <summary>
        /// TypeOfValue is an int code, 0 by default. Stoffeigenschaften has a field of the same
        /// name.
        /// </summary>
        public int TypeOfValue { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public Nullable<long> EinheitenId { get; set; }
        /// <summary>
        /// Each of the three ids is nullable and matches a navigation property below. Setting an id
        /// does not load or change that property.
        /// </summary>
        public Nullable<long> FertigungsVerfahrenId { get; set; }
        public Nullable<long> NormenId { get; set; }
    
        public virtual Einheiten Einheiten { get; set; }
        public virtual Fertigungsverfahren Fertigungsverfahren { get; set; }
        public virtual Normen Normen { get; set; }
        public virtual ICollection<VerarbeitungsEigenschaftsWerte> VerarbeitungsEigenschaftsWerte { get; set; }
    }
}

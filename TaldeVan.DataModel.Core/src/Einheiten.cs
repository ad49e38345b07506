/*
 * Entity for an Einheiten record with a key, a Kuerzel, a numeric type code, audit timestamps and
 * a state code. Its two collections hold the Stoffeigenschaften and VerarbeitungsEigenschaften
 * rows that point back to it through their EinheitenId.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;


    public partial class Einheiten
    {
        /// <summary>
        /// Both sets start empty, so a new instance can take items without a null check. The public
        /// setters can still replace either set later.
        /// </summary>
        public Einheiten()
        {
            this.Stoffeigenschaften = new HashSet<Stoffeigenschaften>();
            this.VerarbeitungsEigenschaften = new HashSet<VerarbeitungsEigenschaften>();
        }
    
        public long Id { get; set; }
        public string Key { get; set; }
        public string Kuerzel { get; set; }
        public int TypeOfEinheit { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
    
        public virtual ICollection<Stoffeigenschaften> Stoffeigenschaften { get; set; }
        public virtual ICollection<VerarbeitungsEigenschaften> VerarbeitungsEigenschaften { get; set; }
    }
}

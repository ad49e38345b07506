/*
 * Entity for a ZusatzStoffe record with German and English Beschreibung, a Kuerzel, a Gestalt code
 * and a CreationContext code. Its two collections hold the StoffEigenschaftswerte and
 * ZusatzStoffAnteile whose ZusatzStoffeId points to it.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class ZusatzStoffe
    {
        /// <summary>
        /// Both sets start empty, so a new instance can receive values and shares without null
        /// checks.
        /// </summary>
        public ZusatzStoffe()
        {
            this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
            this.ZusatzStoffAnteile = new HashSet<ZusatzStoffAnteile>();
        }
    
        public long Id { get; set; }
        public string Beschreibung { get; set; }
        public int CreationContext { get; set; }
        /// <summary>
        /// Gestalt is stored as an int code and defaults to 0.
        /// </summary>
        public int Gestalt { get; set; }
        public string Kuerzel { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public string BeschreibungEn { get; set; }
    
        public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
        public virtual ICollection<ZusatzStoffAnteile> ZusatzStoffAnteile { get; set; }
    }
}

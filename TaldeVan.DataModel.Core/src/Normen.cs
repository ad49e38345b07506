/*
 * Entity for a Normen record with a Kurzbezeichnung, a Beschreibung, a TypeOfNorm code and a
 * CreationContext code. Three collections gather the FormStoffe, Stoffeigenschaften and
 * VerarbeitungsEigenschaften that refer to it through their NormenId.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class Normen
    {
        /// <summary>
        /// All three sets start empty, so a new record can be filled at once.
        /// </summary>
        public Normen()
        {
            this.FormStoffe = new HashSet<FormStoffe>();
            this.Stoffeigenschaften = new HashSet<Stoffeigenschaften>();
            this.VerarbeitungsEigenschaften = new HashSet<VerarbeitungsEigenschaften>();
        }
    
        public long Id { get; set; }
        public string Beschreibung { get; set; }
        public int CreationContext { get; set; }
        public string Kurzbezeichnung { get; set; }
        /// <summary>
        /// TypeOfNorm is an int code with no named values here. Its default on a new object is
        /// zero.
        /// </summary>
        public int TypeOfNorm { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
    
        public virtual ICollection<FormStoffe> FormStoffe { get; set; }
        public virtual ICollection<Stoffeigenschaften> Stoffeigenschaften { get; set; }
        public virtual ICollection<VerarbeitungsEigenschaften> VerarbeitungsEigenschaften { get; set; }
    }
}

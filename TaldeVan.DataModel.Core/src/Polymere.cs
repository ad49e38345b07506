/*
 * Entity for a Polymere record with German and English Beschreibung and Kuerzel, a PolymerStruktur
 * code, a CreationContext code and audit fields. It collects the FormStoffe whose PolymereId
 * points to it.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class Polymere
    {
        public Polymere()
        {
            this.FormStoffe = new HashSet<FormStoffe>();
        }
    
        public long Id { get; set; }
        public string Beschreibung { get; set; }
        public int CreationContext { get; set; }
        public string Kuerzel { get; set; }
        /// <summary>
        /// PolymerStruktur is stored as a plain int and defaults to 0.
        /// </summary>
        public int PolymerStruktur { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        /// <summary>
        /// BeschreibungEn and KuerzelEn are separate strings, and nothing here fills them from the
        /// German fields.
        /// </summary>
        public string BeschreibungEn { get; set; }
        public string KuerzelEn { get; set; }
    
        public virtual ICollection<FormStoffe> FormStoffe { get; set; }
    }
}

/*
 * Entity for a Fertigungsverfahren record with German and English Bezeichnung and Beschreibung,
 * audit timestamps and a state code. Its collection gathers the VerarbeitungsEigenschaften whose
 * FertigungsVerfahrenId refers to it.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;
    
    
    public partial class Fertigungsverfahren
    {
        public Fertigungsverfahren()
        {
            // Creating the set here keeps the collection non-null on a new object until the public
            // setter replaces it.
            this.VerarbeitungsEigenschaften = new HashSet<VerarbeitungsEigenschaften>();
        }
    
        public long Id { get; set; }
        public string Beschreibung { get; set; }
        public string BeschreibungEn { get; set; }
        public string Bezeichnung { get; set; }
        public string BezeichnungEn { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
    
        public virtual ICollection<VerarbeitungsEigenschaften> VerarbeitungsEigenschaften { get; set; }
    }
}

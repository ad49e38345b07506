/*
 * Entity for a ToleranzGruppen record with a Designation, audit fields and a state code. It
 * gathers the Toleranzen whose ToleranzGruppenId refers to it.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    using System.Collections.Generic;


    public partial class ToleranzGruppen
    {
        public ToleranzGruppen()
        {
            // The set starts empty rather than null.
            this.Toleranzen = new HashSet<Toleranzen>();
        }
    
        public long Id { get; set; }
        public string Designation { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
    
        public virtual ICollection<Toleranzen> Toleranzen { get; set; }
    }
}

/*
 * Entity for a single Toleranzen value. It carries a number, context codes and optional links to a
 * ToleranzGruppen and a Maszbereiche, each held as a nullable id and as a navigation property.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    
    
    public partial class Toleranzen
    {
        public long Id { get; set; }
        public Nullable<int> MaszKontext { get; set; }
        /// <summary>
        /// Norm is a plain int code, not a link to the Normen entity.
        /// </summary>
        public int Norm { get; set; }
        public int ToleranceContext { get; set; }
        /// <summary>
        /// Wert is non-nullable, so an unset value reads as 0.0.
        /// </summary>
        public double Wert { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public Nullable<long> ToleranzGruppenId { get; set; }
        public Nullable<long> MaszBereicheId { get; set; }
    
        public virtual Maszbereiche Maszbereiche { get; set; }
        public virtual ToleranzGruppen ToleranzGruppen { get; set; }
    }
}

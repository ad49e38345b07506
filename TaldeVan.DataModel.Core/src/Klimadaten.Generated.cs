/*
 * Flat entity for a Klimadaten record: a type code, German and English texts, an optional factor,
 * a KoeppenKlassifikationen string and the shared audit fields. It has no constructor and no
 * navigation properties.
 */
namespace TaldeVan.DataModel.Core
{
    using System;


    public partial class Klimadaten
    {

        public long Id { get; set; }
        public int TypeOfKlima { get; set; }
        public string Beschreibung { get; set; }
        public string BeschreibungEn { get; set; }
        public string Bezeichnung { get; set; }
        public string BezeichnungEn { get; set; }
        /// <summary>
        /// Nullable, so null means no factor is stored, which is not the same as a factor of zero.
        /// </summary>
        public Nullable<double> UmrechnungsfaktorWasserSaettigungsKonzentration { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public string KoeppenKlassifikationen { get; set; }
    }
}

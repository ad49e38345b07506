/*
 * Flat settings record addressed by Section and Key, with a string Value, audit fields and no
 * navigation properties.
 */
namespace TaldeVan.DataModel.Core
{
    using System;
    
    
    public partial class SystemConfigurations
    {
        public long Id { get; set; }
        public string Section { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        /// <summary>
        /// EntityState and State are two separate int fields, and neither is derived from the
        /// other.
        /// </summary>
        public int EntityState { get; set; }
        public string Kommentar { get; set; }
        public int State { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
    }
}

using System;
using System.Collections.Generic;
using TaldeVan.Domain;

namespace Telvibex.DataContainer
{
    /// <summary>
    /// What a project file holds; written and read as JSON. Only the input block of the project's
    /// assignment method is filled.
    /// </summary>
    public class DataContainerTaldeVan
    {
        public string DataVersion { get; set; }
        public string ProjektName { get; set; }
        public string ProjektBearbeiter { get; set; }
        public string ProjektBeschreibung { get; set; }
        public string Formmasse { get; set; }
        public DateTime? SaveDateTime { get; set; }
        public bool ReadOnlyToleranzreihe { get; set; }
        public List<object> NennMaszItems { get; set; }
        public List<object> DirektPosTolerierungsItems { get; set; }
        public List<object> ProfilFormAbweichungItems { get; set; }

        /// <summary>
        /// True for point rating, false for the assignment aids.
        /// </summary>
        public bool MethodePunktbewertung { get; set; }

        public IEnumerable<KeyValuePair<string, object>> PunktbewertungInputs { get; set; }
        public MethodeZuordnungsHilfen.EFormmasseGruppe FormmasseGruppeZuordnungsHilfe { get; set; }
        public IEnumerable<KeyValuePair<string, object>> FormmasseGruppeInputs { get; set; }
        public EntscheidungenRealisierbareTolReihe EntscheidungenRealisierbareTolReihe { get; set; }
    }
}

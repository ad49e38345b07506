using System;

namespace Telvibex.Common.Wpf.Applications.DataExchange
{
    /// <summary>
    /// The project data of the project management panel, handed on when the project is saved.
    /// </summary>
    public class ProjectManagementBaseData
    {
        public string Name { get; set; }

        public string Bearbeiter { get; set; }

        public string Beschreibung { get; set; }

        public string FilePath { get; set; }

        public DateTime? LetzteBearbeitung { get; set; }

        public string DataVersion { get; set; }
    }
}

/*
 * Describes one release and, through ValidForUpdate, says whether its data is complete.
 */
using System;

namespace Telvibex.Common.App.Dto
{
    public class UpdateInfo
    {
        public DateTime ReleaseDate { get; set; }
        public string ReleaseVersion { get; set; }
        public string SoftwareName { get; set; }
        public bool ZipFileExists { get; set; }

        /// <summary>
        /// Returns true only if name and version hold non-whitespace text, ReleaseDate is set and
        /// ZipFileExists is true; for example, a null version gives false.
        /// </summary>
        public bool ValidForUpdate()
        {
            return !string.IsNullOrWhiteSpace(this.SoftwareName) && !string.IsNullOrWhiteSpace(this.ReleaseVersion) &&
                   this.ReleaseDate != default(DateTime) && this.ZipFileExists;
        }
    }
}

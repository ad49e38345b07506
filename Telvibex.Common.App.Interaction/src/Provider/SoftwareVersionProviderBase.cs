/*
 * Holds the software's name, fixed at construction, and the full-or-demo flag, which stays
 * writable for later changes; only derived classes can construct it.
 */
using Telvibex.Common.App.Interfaces;

namespace Telvibex.Common.App.Interaction.Provider
{
    public class SoftwareVersionProviderBase : ISoftwareVersionProviderBase
    {
        protected SoftwareVersionProviderBase(bool fullVersion, string softwareName)
        {
            FullVersion = fullVersion;
            SoftwareName = softwareName;
        }

        public bool FullVersion { get; set; }

        public string SoftwareName { get; }
    }
}

/*
 * Version provider bound to one software name, passing false as the base's first argument.
 */
using Telvibex.Common.App.Interaction.Provider;

namespace TaldeVan.Provider
{
    public class SoftwareVersionProvider : SoftwareVersionProviderBase
    {
        public SoftwareVersionProvider(string softwareName) : base(false, softwareName)
        {
        }
    }
}

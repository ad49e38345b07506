namespace Telvibex.Common.App.Interfaces
{
    /// <summary>
    /// Which software runs and whether as the full or the demo version; the licence check sets
    /// FullVersion.
    /// </summary>
    public interface ISoftwareVersionProviderBase
    {
        bool FullVersion { get; set; }

        string SoftwareName { get; }
    }
}

using Prism.Events;

namespace Telvibex.PrismEvents
{
    /// <summary>
    /// Published once the licence has been checked.
    /// </summary>
    public class LicenseCheckedEvent : PubSubEvent<LicenseCheckedPayload>
    {
    }

    public class LicenseCheckedPayload
    {
        /// <summary>
        /// True with a valid licence; false or null means the demo version.
        /// </summary>
        public bool? FullVersion { get; set; }

        public string SoftwareName { get; set; }
    }
}

using Telvibex.Datamodel.CustomerRelation.SoftwareNutzung;

namespace Telvibex.Datamodel.CustomerRelation
{
    /// <summary>
    /// The user's profile as stored (encrypted JSON) under the setting "AppUserSettings".
    /// </summary>
    public class AppUserSettings
    {
        public SoftwareNutzungsDaten SoftwareNutzung { get; set; }
    }
}

namespace Telvibex.Datamodel.CustomerRelation.SoftwareNutzung
{
    public enum ETypeOfUser
    {
        Kunde,
        TelvibexDeveloper,
    }

    /// <summary>
    /// How the user uses the software.
    /// </summary>
    public class SoftwareNutzungsDaten
    {
        public ETypeOfUser TypeOfUser { get; set; }
    }
}

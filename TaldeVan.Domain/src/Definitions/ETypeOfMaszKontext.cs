namespace TaldeVan.Definitions
{
    /// <summary>
    /// Values as in the column MaszKontext of the tolerance table.
    /// </summary>
    public enum ETypeOfMaszKontext
    {
        WerkzeugGebunden = 1,
        NichtWerkzeugGebunden = 2
    }
}

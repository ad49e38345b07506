namespace TaldeVan.Definitions
{
    /// <summary>
    /// How the tolerance group is found: by point rating or by the assignment aids of the standard.
    /// </summary>
    public enum ETypeOfBewertungsMethode_ABF
    {
        NachDinIso20457,
        MittelsZuordnungsHilfeAusDinIso20457
    }
}

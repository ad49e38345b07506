namespace TaldeVan.Definitions
{
    /// <summary>
    /// Values as in the column ToleranceContext of the tolerance table: limit deviations (±),
    /// cylindrical tolerance zones (Ø), profile form tolerances (one-sided). The tolerance-value
    /// screen names them Normal, Zylindrisch_Tol_Zonen and Profil_Form.
    /// </summary>
    public enum ETypeOfToleranzKontext
    {
        MasstoleranzBeidseitig = 1,
        Zylindrisch_Tol_Zonen = 2,
        MasstoleranzEinseitig = 3,

        Normal = MasstoleranzBeidseitig,
        Profil_Form = MasstoleranzEinseitig
    }
}

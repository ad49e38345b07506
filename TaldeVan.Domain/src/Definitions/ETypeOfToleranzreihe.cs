namespace TaldeVan.Definitions
{
    /// <summary>
    /// The four tolerance series. The value is the column of the detail view and the number of
    /// tolerance groups the series lies finer than the project's group (0 = the project's group).
    /// The screens name the same four series three ways; the other names are aliases.
    /// </summary>
    public enum ETypeOfToleranzreihe
    {
        Normalfertigung = 0,
        Genaufertigung = 1,
        Praezisionsfertigung = 2,
        PraezisionsSonderfertigung = 3,

        Vorstand_TBM = Normalfertigung,
        Vorstand_TFS = Genaufertigung,
        Materialabhaengiger_Vorstand_TBM = Praezisionsfertigung,
        Materialabhaengiger_Vorstand_TFS = PraezisionsSonderfertigung,

        MinusBeiBohrungenPlusBeiWellen = Normalfertigung,
        NurPlus = Genaufertigung,
        NurMinus = Praezisionsfertigung,
        Symmetrisch = PraezisionsSonderfertigung
    }
}

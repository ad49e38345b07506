namespace Telvibex.Constants.Enums
{
    /// <summary>
    /// Type of a climate record; the values are those stored in Klimadaten.TypeOfKlima.
    /// </summary>
    public enum ETypeOfKlima
    {
    }
}

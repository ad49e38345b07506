namespace TaldeVan.DataModel.Core
{
    public partial class Klimadaten
    {
    }
}

/*
 * Holds the kind of one tolerance series as an ETypeOfToleranzreihe value.
 */
using TaldeVan.Definitions;

namespace TaldeVan.Domain
{
    public class ToleranzReihe
    {
        public ETypeOfToleranzreihe Typ { get; set; }
    }
}

/*
 * Declares Prism pub/sub event types: two carry a string payload, and one carries a nullable
 * tolerance-series type.
 */
using Prism.Events;

namespace TaldeVan.Ui.PrismEvents
{
    public class NormChangedEvent : PubSubEvent<string>
    {
    }
    
    public class DinIsoProjectLoadedEvent : PubSubEvent<string>
    {
    }

    public class RealisierbareTolReiheChangedEvent : PubSubEvent<TaldeVan.Definitions.ETypeOfToleranzreihe?>
    {
    }
}

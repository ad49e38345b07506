// Stand-in for Prism (Prism.Events), which is not available here: only the members this program calls.
namespace Prism.Events
{
    /// <summary>
    /// Base of the events handed out by the event aggregator.
    /// </summary>
    public abstract class EventBase
    {
    }
}

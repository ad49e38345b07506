// Stand-in for Prism (Prism.Events), which is not available here: only the members this program calls.
namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }
}

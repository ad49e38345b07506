using Prism.Events;

namespace Telvibex.PrismEvents
{
    /// <summary>
    /// Published with the newly chosen language.
    /// </summary>
    public class LanguageChangedEvent : PubSubEvent<string>
    {
    }
}

using System.Collections.ObjectModel;

namespace Telvibex.Common
{
    /// <summary>
    /// The observable collection the view models bind their item lists to.
    /// </summary>
    public class OptimizedObservableCollection<T> : ObservableCollection<T>
    {
    }
}

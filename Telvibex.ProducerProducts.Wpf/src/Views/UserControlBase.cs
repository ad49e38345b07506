using System.Windows.Controls;
using Prism.Events;
using Telvibex.PrismServices;

namespace Telvibex.ProducerProducts.Wpf.Views
{
    /// <summary>
    /// Base of the views that take part in the program's events. The event aggregator is resolved
    /// when the view is built, so it must be registered before.
    /// </summary>
    public class UserControlBase : UserControl
    {
        protected IEventAggregator _eventAggregator;

        public UserControlBase()
        {
            _eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
        }
    }
}

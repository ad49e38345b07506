using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Telvibex.Common.Wpf.Applications.Provider
{
    public static class TabControlHelper
    {
        /// <summary>
        /// Makes the tab visible and selects it instead of the other one. Queued on the dispatcher,
        /// so it happens after the caller's pending changes of the tabs' content.
        /// </summary>
        public static Task ShowAndActivateTabItemAsync(TabItem tabItemToShow, TabItem otherTabItem)
        {
            return tabItemToShow.Dispatcher.InvokeAsync(() =>
            {
                tabItemToShow.Visibility = Visibility.Visible;
                otherTabItem.IsSelected = false;
                tabItemToShow.IsSelected = true;
            }).Task;
        }
    }
}

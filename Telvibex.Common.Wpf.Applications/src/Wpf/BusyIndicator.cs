using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Telvibex.Common.Wpf
{
    /// <summary>
    /// A small "please wait" window on a thread of its own, so it is drawn while the UI thread is busy.
    /// </summary>
    public class BusyIndicator
    {
        private Window _window;

        /// <summary>
        /// The language of the text, e.g. "de-DE"; any language other than German shows English.
        /// </summary>
        public static string Language { get; set; }

        public static BusyIndicator Start()
        {
            var busyIndicator = new BusyIndicator();
            var shown = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                busyIndicator._window = new Window
                {
                    Content = new TextBlock
                    {
                        Text = Language?.StartsWith("de") == true ? "Bitte warten ..." : "Please wait ...",
                        Margin = new Thickness(30, 15, 30, 15)
                    },
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStyle = WindowStyle.ToolWindow,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ShowInTaskbar = false
                };
                busyIndicator._window.Closed += delegate { Dispatcher.CurrentDispatcher.InvokeShutdown(); };
                busyIndicator._window.Show();
                shown.Set();
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            shown.Wait();
            return busyIndicator;
        }

        public void Close()
        {
            _window.Dispatcher.Invoke(_window.Close);
        }
    }
}

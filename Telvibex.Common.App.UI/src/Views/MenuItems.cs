/*
 * Builds two WPF menus, one for settings and one for help. Their entries do no work themselves:
 * each entry forwards its click as a public event of the menu, passing the entry's RoutedEventArgs
 * and the menu as sender. MMenuHelp reuses the static Entry factory of MMenuSettings, so both
 * menus build their entries the same way. Each lambda reads its event only at click time, so
 * handlers attached after construction are still called.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telvibex.Common.App.UI.Views
{
    /// <summary>
    /// The settings menu; each entry raises its click event.
    /// </summary>
    public class MMenuSettings : MenuItem
    {
        public MMenuSettings()
        {
            Header = UiHelper.Text("Einstellungen", "Settings");
            // The null-conditional Invoke makes a click on an entry with no subscriber do nothing.
            Items.Add(Entry(UiHelper.Text("Sprache ...", "Language ..."), e => LanguageSelectedClick?.Invoke(this, e)));
            Items.Add(Entry(UiHelper.Text("Serververbindung ...", "Server connection ..."), e => ServerConnectionClick?.Invoke(this, e)));
            Items.Add(Entry(UiHelper.Text("Lizenz zurücksetzen", "Reset licence"), e => LizenzResetClick?.Invoke(this, e)));
            Items.Add(Entry(UiHelper.Text("Lizenz aktivieren", "Activate licence"), e => LizenzAktivierenClick?.Invoke(this, e)));
        }

        public event RoutedEventHandler LanguageSelectedClick;
        public event RoutedEventHandler ServerConnectionClick;
        public event RoutedEventHandler LizenzResetClick;
        public event RoutedEventHandler LizenzAktivierenClick;

        /// <summary>
        /// Discards the clicked item as sender and hands only the event args on, so the caller can
        /// raise its own event with the menu as sender. It is internal so the help menu can share
        /// it.
        /// </summary>
        internal static MenuItem Entry(string header, Action<RoutedEventArgs> onClick)
        {
            var menuItem = new MenuItem { Header = header };
            menuItem.Click += (sender, e) => onClick(e);
            return menuItem;
        }
    }

    /// <summary>
    /// The help menu; each entry raises its click event.
    /// </summary>
    public class MMenuHelp : MenuItem
    {
        public MMenuHelp()
        {
            Header = UiHelper.Text("Hilfe", "Help");
            // Entries appear in the order they are added.
            Items.Add(MMenuSettings.Entry(UiHelper.Text("Nach Updates suchen", "Check for updates"), e => CheckForUpdateClick?.Invoke(this, e)));
            Items.Add(MMenuSettings.Entry(UiHelper.Text("Dokumentation", "Documentation"), e => StartTheBrowserDocuHomePageClick?.Invoke(this, e)));
            Items.Add(MMenuSettings.Entry(UiHelper.Text("Homepage", "Home page"), e => StartTheBrowserRootHomePageClick?.Invoke(this, e)));
            Items.Add(MMenuSettings.Entry(UiHelper.Text("Registrierung", "Registration"), e => StartTheBrowserRegistrationHomePageClick?.Invoke(this, e)));
        }

        public event RoutedEventHandler CheckForUpdateClick;
        public event RoutedEventHandler StartTheBrowserDocuHomePageClick;
        public event RoutedEventHandler StartTheBrowserRootHomePageClick;
        public event RoutedEventHandler StartTheBrowserRegistrationHomePageClick;
    }
}

/*
 * Turns the main view's menu clicks into parameterless events and reports being shown or hidden as
 * a bool, so the host wires behaviour without touching the view.
 * ProgramBase.RegisterForAppIndependMainViewActions subscribes the menu events.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telvibex.Common.App.UI.Views
{
    /// <summary>
    /// Base of the main view: hands on the clicks of the settings and help menus, and tells when the
    /// view is shown and so can be scaled.
    /// </summary>
    public class MainViewBase : UserControl
    {
        public MainViewBase()
        {
            // Loaded means the view is on screen, so scaling can start (true); Unloaded withdraws
            // it (false), and a reload raises true again.
            Loaded += delegate { OnScalingPossible?.Invoke(true); };
            Unloaded += delegate { OnScalingPossible?.Invoke(false); };
        }

        public event Action<bool> OnScalingPossible;

        /// <summary>
        /// Each event is raised by one click handler below; without a subscriber a click does
        /// nothing, thanks to the null-conditional invoke.
        /// </summary>
        public event Action OnLanguageSelected, OnServerConnection, OnLizenzReset, OnLizenzAktivieren, OnCheckForUpdate,
            OnStartTheBrowserDocuHomePage, OnStartTheBrowserRootHomePage, OnStartTheBrowserRegistrationHomePage;

        protected void MMenuSettings_OnLanguageSelectedClick(object sender, RoutedEventArgs e)
        {
            OnLanguageSelected?.Invoke();
        }

        protected void MMenuSettings_OnServerConnectionClick(object sender, RoutedEventArgs e)
        {
            OnServerConnection?.Invoke();
        }

        /// <summary>
        /// Only signals: the subscriber deletes the licence file and republishes the licence state.
        /// </summary>
        protected void MMenuSettings_OnLizenzResetClick(object sender, RoutedEventArgs e)
        {
            OnLizenzReset?.Invoke();
        }

        protected void MMenuSettings_OnLizenzAktivierenClick(object sender, RoutedEventArgs e)
        {
            OnLizenzAktivieren?.Invoke();
        }

        protected void MMenuHelp_OnCheckForUpdateClick(object sender, RoutedEventArgs e)
        {
            OnCheckForUpdate?.Invoke();
        }

        protected void MMenuHelp_StartTheBrowserDocuHomePageClick(object sender, RoutedEventArgs e)
        {
            OnStartTheBrowserDocuHomePage?.Invoke();
        }

        protected void MMenuHelp_StartTheBrowserRootHomePageClick(object sender, RoutedEventArgs e)
        {
            OnStartTheBrowserRootHomePage?.Invoke();
        }

        protected void MMenuHelp_StartTheBrowserRegistrationHomePageClick(object sender, RoutedEventArgs e)
        {
            OnStartTheBrowserRegistrationHomePage?.Invoke();
        }
    }
}

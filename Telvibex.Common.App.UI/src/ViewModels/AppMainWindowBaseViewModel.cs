using System;
using System.ComponentModel;

namespace Telvibex.Common.App.UI.ViewModels
{
    /// <summary>
    /// View model of the main window: its language and the state of the server connection. It has no
    /// member named Language, so derived view models can reach the namespace TaldeVan.Language.
    /// </summary>
    public class AppMainWindowBaseViewModel : INotifyPropertyChanged
    {
        private string _currentLanguage;
        private bool _serviceConnected;

        public AppMainWindowBaseViewModel(string language)
        {
            _currentLanguage = language;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when the user chooses another language in the window.
        /// </summary>
        public event Action<string> OnLanguageChanged;

        public event Action<string> OnAppUserSettingsChanged;

        public string CurrentLanguage
        {
            get => _currentLanguage;
            set
            {
                if (_currentLanguage != value)
                {
                    _currentLanguage = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentLanguage)));
                }
            }
        }

        public bool ServiceConnected
        {
            get => _serviceConnected;
            set
            {
                _serviceConnected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ServiceConnected)));
            }
        }

        /// <summary>
        /// The user chose a language; nothing happens if it is the current one.
        /// </summary>
        public void LanguageChanged(string language)
        {
            if (language == CurrentLanguage)
            {
                return;
            }
            CurrentLanguage = language;
            OnLanguageChanged?.Invoke(language);
        }

        public void AppUserSettingsChanged(string appUserSettings)
        {
            OnAppUserSettingsChanged?.Invoke(appUserSettings);
        }
    }
}

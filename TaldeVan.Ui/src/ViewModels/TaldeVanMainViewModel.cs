using Telvibex.MVVM;

namespace TaldeVan.Ui.ViewModels
{
    /// <summary>
    /// Shared view model of the main views: the licence state the program started with and the
    /// zoom factor of the status bar.
    /// </summary>
    public class TaldeVanMainViewModel : BaseViewmodel
    {
        private static TaldeVanMainViewModel _instance;
        private bool _licenseActivated;
        private double _scale = 1;

        private TaldeVanMainViewModel()
        {
        }

        public static TaldeVanMainViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TaldeVanMainViewModel();
                }

                return _instance;
            }
        }

        /// <summary>
        /// True when a licence file exists; the licence itself is checked elsewhere.
        /// </summary>
        public bool LicenseActivated
        {
            get { return _licenseActivated; }
            private set { SetField(ref _licenseActivated, value); }
        }

        public double Scale
        {
            get { return _scale; }
            set { SetField(ref _scale, value); }
        }

        public void Init(bool licenseActivated)
        {
            LicenseActivated = licenseActivated;
        }
    }
}

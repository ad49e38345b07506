using System.Configuration;

namespace Telvibex.Common.Wpf
{
    /// <summary>
    /// Addresses of the maker's services and web pages, from the appSettings of the program's
    /// App.config.
    /// </summary>
    public class BaseAppConfiguration
    {
        private static readonly BaseAppConfiguration _instance = new BaseAppConfiguration();

        private BaseAppConfiguration()
        {
        }

        public static BaseAppConfiguration Instance
        {
            get { return _instance; }
        }

        public string GetNewTelvibexServicesBaseUrl()
        {
            return ConfigurationManager.AppSettings["TelvibexServicesBaseUrl"];
        }

        /// <summary>
        /// The address of a web page of the maker: "Root", "Docu" or "Registration".
        /// </summary>
        public string GetHomePageUrl(string homePage)
        {
            return ConfigurationManager.AppSettings["Telvibex" + homePage + "HomePageUrl"];
        }
    }
}

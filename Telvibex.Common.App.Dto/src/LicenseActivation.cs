/*
 * Plain data holder with five string properties and no validation, so any of them can be null.
 */
namespace Telvibex.Common.App.Dto
{
    public class LicenseActivation
    {
        public string EMail { get; set; }
        public string KundenNummer { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string Lizenznehmer { get; set; }
    }
}

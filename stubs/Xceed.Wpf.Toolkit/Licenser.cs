// Stand-in for the Xceed WPF Toolkit, which is not available here: the controls of this stand-in
// need no licence, so the key is only kept.
namespace Xceed.Wpf.Toolkit
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}

namespace Telvibex.Common.Wpf
{
    public static class KeysHelper
    {
        /// <summary>
        /// The licence key of the WPF toolkit, the same one the toolkit's Licenser is given.
        /// </summary>
        public static string WpfToolKitKey { get; set; }
    }
}

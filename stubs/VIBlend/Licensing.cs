// Stand-in for the VIBlend WinForms controls library, written for this project: the licensing
// entry point. The programs hand their key to LicenseContent at start; this stand-in checks nothing.
namespace VIBlend.Utilities
{
    /// <summary>
    /// Holds the licence key the programs set before any control is created.
    /// </summary>
    public static class Licensing
    {
        /// <summary>
        /// Gets or sets the licence key; it is only kept.
        /// </summary>
        public static string LicenseContent { get; set; }
    }
}

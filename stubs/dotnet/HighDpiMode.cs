// Stand-in for .NET 6 Windows Forms members that Mono's Windows Forms lacks: the HighDpiMode enum
// and Application.SetHighDpiMode. Mono draws at the X server's scale and has no per-process DPI
// setting, so the first mode asked for is kept as the process's mode, as .NET keeps it once set.
namespace System.Windows.Forms
{
    public enum HighDpiMode
    {
        SystemAware = 1
    }

    public static class ApplicationHighDpiExtensions
    {
        private static HighDpiMode? processHighDpiMode;

        extension(Application)
        {
            /// <summary>
            /// True when the mode asked for is the process's mode.
            /// </summary>
            public static bool SetHighDpiMode(HighDpiMode highDpiMode)
            {
                processHighDpiMode ??= highDpiMode;
                return processHighDpiMode == highDpiMode;
            }
        }
    }
}

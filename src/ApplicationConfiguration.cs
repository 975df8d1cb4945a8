namespace TaldaFen {
    internal static class ApplicationConfiguration {

        /// <summary>
        ///  Initializes general configuration for the application.
        /// </summary>
        public static void Initialize() {
            Application.EnableVisualStyles();
            // Must run before the first window is created, or this call throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // To customize application configuration such as set high DPI settings or default font, see https://aka.ms/applicationconfiguration.
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
        }
    }
}

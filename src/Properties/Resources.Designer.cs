namespace TaldaFen.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images in Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                resourceMan ??= new global::System.Resources.ResourceManager("TaldaFen.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        
        internal static global::System.Drawing.Bitmap logo_SM_black_200x200 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_SM_black_200x200", Culture);
        
        internal static global::System.Drawing.Bitmap garfield_idea => (global::System.Drawing.Bitmap)ResourceManager.GetObject("garfield_idea", Culture);
        
        internal static global::System.Drawing.Bitmap garfield_friday => (global::System.Drawing.Bitmap)ResourceManager.GetObject("garfield_friday", Culture);
        
        internal static global::System.Drawing.Bitmap progressbar => (global::System.Drawing.Bitmap)ResourceManager.GetObject("progressbar", Culture);
    }
}

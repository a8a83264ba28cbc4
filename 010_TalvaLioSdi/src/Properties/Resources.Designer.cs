namespace TalvaLio.Sdi.Properties {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TalvaLio.Sdi.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        
        internal static string AdapterName => ResourceManager.GetString("AdapterName", Culture);
        
        internal static string AdapterDescription => ResourceManager.GetString("AdapterDescription", Culture);
        
        internal static string ErrorFileNotValidJson => ResourceManager.GetString("ErrorFileNotValidJson", Culture);
        
        internal static string ErrorFileContentNotArray => ResourceManager.GetString("ErrorFileContentNotArray", Culture);
        
        internal static string ErrorInvalidFileFromSdi => ResourceManager.GetString("ErrorInvalidFileFromSdi", Culture);
    }
}

namespace TalvaLio.TestAdapter.Configuration.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalvaLio.TestAdapter.Configuration.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap ico_add_24x24_white {
            get {
                object obj = ResourceManager.GetObject("ico_add_24x24_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ico_cancel_24x24_white {
            get {
                object obj = ResourceManager.GetObject("ico_cancel_24x24_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ico_delete_24x24_white {
            get {
                object obj = ResourceManager.GetObject("ico_delete_24x24_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ico_edit_24x24_white {
            get {
                object obj = ResourceManager.GetObject("ico_edit_24x24_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ico_folder_24x24_blue {
            get {
                object obj = ResourceManager.GetObject("ico_folder_24x24_blue", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ico_ok_24x24_white {
            get {
                object obj = ResourceManager.GetObject("ico_ok_24x24_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        internal static string Succeeded {
            get {
                return ResourceManager.GetString("Succeeded", resourceCulture);
            }
        }
        
        internal static string TaskDisabled {
            get {
                return ResourceManager.GetString("TaskDisabled", resourceCulture);
            }
        }
        
        internal static string TaskEnabled {
            get {
                return ResourceManager.GetString("TaskEnabled", resourceCulture);
            }
        }
        
        internal static string TaskRunning {
            get {
                return ResourceManager.GetString("TaskRunning", resourceCulture);
            }
        }
    }
}

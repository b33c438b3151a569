namespace BELLERO.Imaging.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pellera.BELLERO.Imaging.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string StringErrUnknownDibBitCount {
            get {
                return ResourceManager.GetString("StringErrUnknownDibBitCount", resourceCulture);
            }
        }
        
        internal static string StringErrUnknownDibCompression {
            get {
                return ResourceManager.GetString("StringErrUnknownDibCompression", resourceCulture);
            }
        }
        
        internal static string StringErrUnknownDibHeight {
            get {
                return ResourceManager.GetString("StringErrUnknownDibHeight", resourceCulture);
            }
        }
        
        internal static string StringErrUnknownDibInfoSize {
            get {
                return ResourceManager.GetString("StringErrUnknownDibInfoSize", resourceCulture);
            }
        }
        
        internal static string StringErrUnknownDibMasks {
            get {
                return ResourceManager.GetString("StringErrUnknownDibMasks", resourceCulture);
            }
        }
        
        internal static string StringErrUnknownDibWidth {
            get {
                return ResourceManager.GetString("StringErrUnknownDibWidth", resourceCulture);
            }
        }
    }
}

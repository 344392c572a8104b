namespace Visor.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Evenements {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Evenements() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Visor.Resources.Evenements", typeof(Evenements).Assembly);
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
        
        internal static string strEvt0 {
            get {
                return ResourceManager.GetString("strEvt0", resourceCulture);
            }
        }
        
        internal static string strEvt1 {
            get {
                return ResourceManager.GetString("strEvt1", resourceCulture);
            }
        }
        
        internal static string strEvt10 {
            get {
                return ResourceManager.GetString("strEvt10", resourceCulture);
            }
        }
        
        internal static string strEvt11 {
            get {
                return ResourceManager.GetString("strEvt11", resourceCulture);
            }
        }
        
        internal static string strEvt12 {
            get {
                return ResourceManager.GetString("strEvt12", resourceCulture);
            }
        }
        
        internal static string strEvt13 {
            get {
                return ResourceManager.GetString("strEvt13", resourceCulture);
            }
        }
        
        internal static string strEvt14 {
            get {
                return ResourceManager.GetString("strEvt14", resourceCulture);
            }
        }
        
        internal static string strEvt15 {
            get {
                return ResourceManager.GetString("strEvt15", resourceCulture);
            }
        }
        
        internal static string strEvt16 {
            get {
                return ResourceManager.GetString("strEvt16", resourceCulture);
            }
        }
        internal static string strEvt17 {
            get {
                return ResourceManager.GetString("strEvt17", resourceCulture);
            }
        }
        
        internal static string strEvt18 {
            get {
                return ResourceManager.GetString("strEvt18", resourceCulture);
            }
        }
        
        internal static string strEvt19 {
            get {
                return ResourceManager.GetString("strEvt19", resourceCulture);
            }
        }
        
        internal static string strEvt2 {
            get {
                return ResourceManager.GetString("strEvt2", resourceCulture);
            }
        }
        
        internal static string strEvt20 {
            get {
                return ResourceManager.GetString("strEvt20", resourceCulture);
            }
        }
        
        internal static string strEvt21 {
            get {
                return ResourceManager.GetString("strEvt21", resourceCulture);
            }
        }
        
        internal static string strEvt22 {
            get {
                return ResourceManager.GetString("strEvt22", resourceCulture);
            }
        }
        
        internal static string strEvt23 {
            get {
                return ResourceManager.GetString("strEvt23", resourceCulture);
            }
        }
        
        internal static string strEvt24 {
            get {
                return ResourceManager.GetString("strEvt24", resourceCulture);
            }
        }
        internal static string strEvt25 {
            get {
                return ResourceManager.GetString("strEvt25", resourceCulture);
            }
        }
        
        internal static string strEvt26 {
            get {
                return ResourceManager.GetString("strEvt26", resourceCulture);
            }
        }
        
        internal static string strEvt27 {
            get {
                return ResourceManager.GetString("strEvt27", resourceCulture);
            }
        }
        
        internal static string strEvt28 {
            get {
                return ResourceManager.GetString("strEvt28", resourceCulture);
            }
        }
        
        internal static string strEvt29 {
            get {
                return ResourceManager.GetString("strEvt29", resourceCulture);
            }
        }
        
        internal static string strEvt3 {
            get {
                return ResourceManager.GetString("strEvt3", resourceCulture);
            }
        }
        
        internal static string strEvt30 {
            get {
                return ResourceManager.GetString("strEvt30", resourceCulture);
            }
        }
        
        internal static string strEvt4 {
            get {
                return ResourceManager.GetString("strEvt4", resourceCulture);
            }
        }
        internal static string strEvt40 {
            get {
                return ResourceManager.GetString("strEvt40", resourceCulture);
            }
        }
        
        internal static string strEvt41 {
            get {
                return ResourceManager.GetString("strEvt41", resourceCulture);
            }
        }
        internal static string strEvt42 {
            get {
                return ResourceManager.GetString("strEvt42", resourceCulture);
            }
        }
        
        internal static string strEvt43 {
            get {
                return ResourceManager.GetString("strEvt43", resourceCulture);
            }
        }
        
        internal static string strEvt44 {
            get {
                return ResourceManager.GetString("strEvt44", resourceCulture);
            }
        }
        
        internal static string strEvt45 {
            get {
                return ResourceManager.GetString("strEvt45", resourceCulture);
            }
        }
        
        internal static string strEvt46 {
            get {
                return ResourceManager.GetString("strEvt46", resourceCulture);
            }
        }
        
        internal static string strEvt47 {
            get {
                return ResourceManager.GetString("strEvt47", resourceCulture);
            }
        }
        
        internal static string strEvt48 {
            get {
                return ResourceManager.GetString("strEvt48", resourceCulture);
            }
        }
        
        internal static string strEvt49 {
            get {
                return ResourceManager.GetString("strEvt49", resourceCulture);
            }
        }
        
        internal static string strEvt5 {
            get {
                return ResourceManager.GetString("strEvt5", resourceCulture);
            }
        }
        
        internal static string strEvt50 {
            get {
                return ResourceManager.GetString("strEvt50", resourceCulture);
            }
        }
        
        internal static string strEvt51 {
            get {
                return ResourceManager.GetString("strEvt51", resourceCulture);
            }
        }
        
        internal static string strEvt52 {
            get {
                return ResourceManager.GetString("strEvt52", resourceCulture);
            }
        }
        
        internal static string strEvt53 {
            get {
                return ResourceManager.GetString("strEvt53", resourceCulture);
            }
        }
        
        internal static string strEvt54 {
            get {
                return ResourceManager.GetString("strEvt54", resourceCulture);
            }
        }
        
        internal static string strEvt55 {
            get {
                return ResourceManager.GetString("strEvt55", resourceCulture);
            }
        }
        
        internal static string strEvt56 {
            get {
                return ResourceManager.GetString("strEvt56", resourceCulture);
            }
        }
        
        internal static string strEvt70 {
            get {
                return ResourceManager.GetString("strEvt70", resourceCulture);
            }
        }
        
        internal static string strEvt71 {
            get {
                return ResourceManager.GetString("strEvt71", resourceCulture);
            }
        }
        
        internal static string strEvt72 {
            get {
                return ResourceManager.GetString("strEvt72", resourceCulture);
            }
        }
        
        internal static string strEvt73 {
            get {
                return ResourceManager.GetString("strEvt73", resourceCulture);
            }
        }
        
        internal static string strEvt74 {
            get {
                return ResourceManager.GetString("strEvt74", resourceCulture);
            }
        }
        
        internal static string strEvt75 {
            get {
                return ResourceManager.GetString("strEvt75", resourceCulture);
            }
        }
        
        internal static string strEvt76 {
            get {
                return ResourceManager.GetString("strEvt76", resourceCulture);
            }
        }
        
        internal static string strEvt77 {
            get {
                return ResourceManager.GetString("strEvt77", resourceCulture);
            }
        }
        
        internal static string strEvt78 {
            get {
                return ResourceManager.GetString("strEvt78", resourceCulture);
            }
        }
    }
}

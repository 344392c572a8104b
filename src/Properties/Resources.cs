/*
 * Exposes images, one icon and several strings embedded in the assembly as typed static
 * properties. Every property looks up its entry by a fixed name through one shared
 * ResourceManager, which is created on first use and cached. Each lookup passes the Culture value,
 * so setting Culture before reading changes which localized variant all later reads return. Image
 * properties cast the object they retrieve to Bitmap or Icon, and text properties call GetString.
 */
namespace Visor.Properties
{
    /// <summary>
    /// All members are static and reached through the class name, so callers never need an
    /// instance; the attributes keep the debugger from stepping into these accessors and mark the
    /// class as tool-written rather than hand-edited.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        /// <summary>
        /// Cached manager shared by every property below; it stays null until the ResourceManager
        /// getter first runs and is never reset afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture override passed to every lookup; while it is null, ResourceManager resolves
        /// entries against the thread's current UI culture and falls back to the neutral resources
        /// when no localized entry exists.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Empty constructor; every member is static, so it exists only so the type has an
        /// accessible constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// Hidden from ordinary IntelliSense listings; the typed properties below are the normal
        /// way in.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Lazily built on the first read, so the lookup object is not created until a
                // resource is actually requested; every later read returns the same cached
                // instance.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resources name inside this assembly;
                    // if they differ, the first lookup throws MissingManifestResourceException
                    // instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Visor.Properties.Resources", typeof(Resources).Assembly);
                    // The manager is built in a local first and only then stored, so the field
                    // never holds a partly built object.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Also hidden from ordinary IntelliSense listings; changing it affects every typed
        /// property in this class at once.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Returns null until a caller sets a culture, meaning the UI culture is used.
                return resourceCulture;
            }
            set
            {
                // Takes effect on the next property read; resources already fetched keep the
                // culture they were loaded with.
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap AdresseIP
        {
            get
            {
                // GetObject returns null when no entry has this name, and casting null yields
                // null, so callers receive null rather than an exception; an entry of another type
                // makes the cast throw InvalidCastException.
                object obj = ResourceManager.GetObject("AdresseIP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Apropos
        {
            get
            {
                // Same pattern as AdresseIP: look up by exact name, then cast to Bitmap.
                object obj = ResourceManager.GetObject("Apropos", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap AssistantInstallation
        {
            get
            {
                object obj = ResourceManager.GetObject("AssistantInstallation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap AssistantUtilisateurs
        {
            get
            {
                object obj = ResourceManager.GetObject("AssistantUtilisateurs", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// The key is the lowercase string "bas"; name matching is case sensitive unless IgnoreCase
        /// is set on the manager, so the property name and the stored name must agree exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap bas
        {
            get
            {
                object obj = ResourceManager.GetObject("bas", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Compteur
        {
            get
            {
                object obj = ResourceManager.GetObject("Compteur", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Configurer
        {
            get
            {
                object obj = ResourceManager.GetObject("Configurer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Text entries use GetString, which returns null for an unknown name and throws
        /// InvalidOperationException if the stored value is not a string.
        /// </summary>
        internal static string CouleurAssistant
        {
            get
            {
                return ResourceManager.GetString("CouleurAssistant", resourceCulture);
            }
        }

        internal static string CouleurMenu
        {
            get
            {
                return ResourceManager.GetString("CouleurMenu", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap CreerInstallation
        {
            get
            {
                object obj = ResourceManager.GetObject("CreerInstallation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap CreerRequete
        {
            get
            {
                object obj = ResourceManager.GetObject("CreerRequete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Another lowercase key; the same case-sensitive matching rule as "bas" applies.
        /// </summary>
        internal static global::System.Drawing.Bitmap defaut
        {
            get
            {
                object obj = ResourceManager.GetObject("defaut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Read through the same culture-aware GetString lookup, so a localized resource set can
        /// give it a different value per language.
        /// </summary>
        internal static string DroitsASupprimer
        {
            get
            {
                return ResourceManager.GetString("DroitsASupprimer", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap ExecuterRequete
        {
            get
            {
                object obj = ResourceManager.GetObject("ExecuterRequete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Fond
        {
            get
            {
                object obj = ResourceManager.GetObject("Fond", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap FondInstallation
        {
            get
            {
                object obj = ResourceManager.GetObject("FondInstallation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap FrmSession
        {
            get
            {
                object obj = ResourceManager.GetObject("FrmSession", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string GestionDongle
        {
            get
            {
                return ResourceManager.GetString("GestionDongle", resourceCulture);
            }
        }

        /// <summary>
        /// Paired in naming with "bas"; both are plain Bitmap lookups with no extra processing.
        /// </summary>
        internal static global::System.Drawing.Bitmap haut
        {
            get
            {
                object obj = ResourceManager.GetObject("haut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// The only property that casts to Icon instead of Bitmap; the stored entry must really be
        /// an icon or the cast fails.
        /// </summary>
        internal static global::System.Drawing.Icon icone
        {
            get
            {
                object obj = ResourceManager.GetObject("icone", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        /// This and ImageTeteBeche are separate entries fetched by their own names; neither is
        /// derived from the other.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageNonTeteBeche
        {
            get
            {
                object obj = ResourceManager.GetObject("ImageNonTeteBeche", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ImageTeteBeche
        {
            get
            {
                object obj = ResourceManager.GetObject("ImageTeteBeche", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Imprimer
        {
            get
            {
                object obj = ResourceManager.GetObject("Imprimer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Installation
        {
            get
            {
                object obj = ResourceManager.GetObject("Installation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Text entry; its value comes from the resource file for the active culture, not from
        /// code.
        /// </summary>
        internal static string LangueDefaut
        {
            get
            {
                return ResourceManager.GetString("LangueDefaut", resourceCulture);
            }
        }

        /// <summary>
        /// LecteurOFF and LecteurON are independent entries; each read does a fresh lookup through
        /// the manager.
        /// </summary>
        internal static global::System.Drawing.Bitmap LecteurOFF
        {
            get
            {
                object obj = ResourceManager.GetObject("LecteurOFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap LecteurON
        {
            get
            {
                object obj = ResourceManager.GetObject("LecteurON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MenuAdmin
        {
            get
            {
                object obj = ResourceManager.GetObject("MenuAdmin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MenuEvenements
        {
            get
            {
                object obj = ResourceManager.GetObject("MenuEvenements", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MenuHorairesEtDroits
        {
            get
            {
                object obj = ResourceManager.GetObject("MenuHorairesEtDroits", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MenuSynoptique
        {
            get
            {
                object obj = ResourceManager.GetObject("MenuSynoptique", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MenuTechnique
        {
            get
            {
                object obj = ResourceManager.GetObject("MenuTechnique", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MenuUtilisateurs
        {
            get
            {
                object obj = ResourceManager.GetObject("MenuUtilisateurs", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ModifierInstallation
        {
            get
            {
                object obj = ResourceManager.GetObject("ModifierInstallation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ModifierRequete
        {
            get
            {
                object obj = ResourceManager.GetObject("ModifierRequete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Text entry read with GetString under the current Culture override.
        /// </summary>
        internal static string Nom
        {
            get
            {
                return ResourceManager.GetString("Nom", resourceCulture);
            }
        }

        /// <summary>
        /// Text entry; like the others it is null if the name is absent from the resources.
        /// </summary>
        internal static string NomBaseSQL
        {
            get
            {
                return ResourceManager.GetString("NomBaseSQL", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Raccourci
        {
            get
            {
                object obj = ResourceManager.GetObject("Raccourci", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Rechercher
        {
            get
            {
                object obj = ResourceManager.GetObject("Rechercher", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Site
        {
            get
            {
                object obj = ResourceManager.GetObject("Site", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SupprimerInstallation
        {
            get
            {
                object obj = ResourceManager.GetObject("SupprimerInstallation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SupprimerRequete
        {
            get
            {
                object obj = ResourceManager.GetObject("SupprimerRequete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Plain Bitmap lookup by name, handled in the same way as the other image properties.
        /// </summary>
        internal static global::System.Drawing.Bitmap Verso
        {
            get
            {
                object obj = ResourceManager.GetObject("Verso", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Last text entry, read with GetString like the other text properties.
        /// </summary>
        internal static string WebSite
        {
            get
            {
                return ResourceManager.GetString("WebSite", resourceCulture);
            }
        }
    }
}

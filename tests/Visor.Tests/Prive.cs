using System;
using System.Linq;
using System.Reflection;

namespace Visor.Tests
{
    /// <summary>
    /// Accès des tests aux champs et gestionnaires privés des fenêtres, classes de base comprises
    /// </summary>
    static class Prive
    {
        const BindingFlags Membres = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        public static T Champ<T>(object objet, string nom)
        {
            for (Type type = objet.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo champ = type.GetField(nom, Membres);
                if (champ != null) return (T)champ.GetValue(objet);
            }
            throw new MissingFieldException(nom);
        }

        /// <summary>
        /// Appelle la méthode de ce nom dont les paramètres acceptent les valeurs données
        /// </summary>
        public static object Appelle(object objet, string nom, params object[] parametres)
        {
            parametres = parametres ?? new object[] { null };
            for (Type type = objet.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo methode = type.GetMethods(Membres).FirstOrDefault(m => m.Name == nom && Acceptent(m.GetParameters(), parametres));
                if (methode != null) return methode.Invoke(objet, parametres);
            }
            throw new MissingMethodException(nom);
        }

        /// <summary>
        /// Appelle le gestionnaire d'évènement (sender, e) comme un clic : EventArgs.Empty quand son type l'accepte
        /// </summary>
        public static void Clic(object fenetre, string gestionnaire)
        {
            for (Type type = fenetre.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo methode = type.GetMethods(Membres).FirstOrDefault(m => m.Name == gestionnaire && m.GetParameters().Length == 2);
                if (methode == null) continue;
                methode.Invoke(fenetre, new object[] { null, methode.GetParameters()[1].ParameterType.IsInstanceOfType(EventArgs.Empty) ? EventArgs.Empty : null });
                return;
            }
            throw new MissingMethodException(gestionnaire);
        }

        static bool Acceptent(ParameterInfo[] types, object[] valeurs)
        {
            if (types.Length != valeurs.Length) return false;
            for (int i = 0; i < types.Length; i++)
                if (valeurs[i] != null && !types[i].ParameterType.IsInstanceOfType(valeurs[i])) return false;
            return true;
        }
    }
}

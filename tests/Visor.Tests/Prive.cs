using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Visor.Tests
{
    /// <summary>
    /// Accès des tests aux champs et gestionnaires privés des fenêtres, classes de base comprises, et réponses
    /// aux boîtes modales qu'elles ouvrent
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

        /// <summary>
        /// Répond aux boîtes modales ouvertes pendant l'action : les messages reçoivent la réponse
        /// donnée et leur texte est rendu ; une fenêtre d'un type traité reçoit son traitement.
        /// </summary>
        public static List<string> Reponses(DialogResult reponse, Action action, params KeyValuePair<Type, Action<Form>>[] traitements)
        {
            var textes = new List<string>();
            var traitees = new HashSet<Form>();
            using (var minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Visible || traitees.Contains(f)) continue;
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            traitees.Add(f);
                            textes.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(c => c.FieldType == typeof(string)).Select(c => (string)c.GetValue(f))));
                            f.DialogResult = reponse;
                        }
                        else
                            foreach (var t in traitements)
                                if (t.Key == f.GetType())
                                {
                                    // Hors du Tick : une boîte ouverte par le traitement sera vue au Tick suivant
                                    traitees.Add(f);
                                    Form fenetre = f;
                                    Action<Form> traitement = t.Value;
                                    f.BeginInvoke((Action)(() => traitement(fenetre)));
                                }
                    }
                };
                minuterie.Start();
                action();
            }
            return textes;
        }

        public static KeyValuePair<Type, Action<Form>> Traite<T>(Action<T> traitement) where T : Form
        {
            return new KeyValuePair<Type, Action<Form>>(typeof(T), f => traitement((T)f));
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

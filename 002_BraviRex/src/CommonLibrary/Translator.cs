using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BraviRex;

namespace CommonLibrary
{
    /// <summary>
    /// Puts the chosen language's texts into the Constants fields.
    /// </summary>
    public static class Translator
    {
        /// <summary>
        /// The built-in English texts, taken before the first translation.
        /// </summary>
        private static Dictionary<string, string> english;

        /// <summary>
        /// Restores the English texts, then sets each field named by a "Name=Text" line of the
        /// file of Settings.settings.Language.
        /// </summary>
        public static void LoadTranslationFromFile()
        {
            FieldInfo[] fields = typeof(Constants).GetFields(BindingFlags.Public | BindingFlags.Static);
            if (english == null)
            {
                english = new Dictionary<string, string>();
                foreach (FieldInfo f in fields)
                {
                    english[f.Name] = (string)f.GetValue(null);
                }
            }

            foreach (FieldInfo f in fields)
            {
                f.SetValue(null, english[f.Name]);
            }

            IniFile.SetPath(Settings.settings.Language);
            if (IniFile.FilePath == null)
            {
                return;
            }

            foreach (string line in File.ReadAllLines(IniFile.FilePath, Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                FieldInfo f = i > 0 ? typeof(Constants).GetField(line.Substring(0, i).Trim(), BindingFlags.Public | BindingFlags.Static) : null;
                if (f != null)
                {
                    f.SetValue(null, line.Substring(i + 1));
                }
            }
        }

        /// <summary>
        /// Sets the captions of the open forms again, through each form's TranslateComponents
        /// method; forms without one keep their texts until they are opened again.
        /// </summary>
        public static void TranslateAllForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                MethodInfo m = form.GetType().GetMethod("TranslateComponents", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(form, null);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.SimpleLocalization
{
    /// <summary>
    /// Localization manager: reads the sheets under Resources and gives each key's text in the current language.
    /// </summary>
    public static class LocalizationManager
    {
        #region Properties

        /// <summary>
        /// Fired when the language changes.
        /// </summary>
        public static event Action LocalizationChanged = () => { };

        private static readonly Dictionary<string, Dictionary<string, string>> Dictionary = new Dictionary<string, Dictionary<string, string>>();
        private static string _language = "English";

        /// <summary>
        /// Current language; setting it raises LocalizationChanged.
        /// </summary>
        public static string Language
        {
            get { return _language; }
            set
            {
                _language = value;
                LocalizationChanged();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads every sheet (one CSV text asset each) under Resources/path. The first row is Key and then one
        /// column a language; an entry's key is the sheet's name, a dot and the row's key.
        /// </summary>
        public static void Read(string path = "Localization")
        {
            Dictionary.Clear();

            foreach (var sheet in Resources.LoadAll<TextAsset>(path))
            {
                var rows = sheet.text.Split('\n').Select(line => ReadRow(line.TrimEnd('\r'))).Where(row => row.Count > 1).ToList();
                var languages = rows[0];

                for (var i = 1; i < languages.Count; i++)
                {
                    if (!Dictionary.ContainsKey(languages[i]))
                    {
                        Dictionary.Add(languages[i], new Dictionary<string, string>());
                    }

                    foreach (var row in rows.Skip(1))
                    {
                        Dictionary[languages[i]][sheet.name + "." + row[0]] = i < row.Count ? row[i] : string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// The entry's text in the current language; an unknown key is given back as it is.
        /// </summary>
        public static string Localize(string localizationKey)
        {
            Dictionary<string, string> texts;
            string text;

            return Dictionary.TryGetValue(Language, out texts) && texts.TryGetValue(localizationKey, out text) ? text : localizationKey;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Splits a CSV row; a quoted field may hold commas, and "" stands for one quote inside it.
        /// </summary>
        private static List<string> ReadRow(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;

            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];

                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }

            fields.Add(field.ToString());

            return fields;
        }

        #endregion
    }
}

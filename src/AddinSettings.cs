using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// What is stored in the settings file.
    /// </summary>
    public class AddinSettingsData
    {
        public List<Phrase> Phrases = new List<Phrase>();
        /// <summary>
        /// The outer size of the settings window, despite the name.
        /// </summary>
        public Size ClientSize;
        public bool Enable = true;
    }

    /// <summary>
    /// The add-in's settings, kept as XML in the user's application data folder.
    /// </summary>
    internal class AddinSettings
    {
        internal static readonly AddinSettings Instance = new AddinSettings();

        internal AddinSettingsData Data = new AddinSettingsData();

        internal static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Attachment Alarm for Outlook"); }
        }

        private static string FileName
        {
            get { return Path.Combine(Folder, "Settings.xml"); }
        }

        internal bool Enable
        {
            get { return Data.Enable; }
            set { Data.Enable = value; }
        }

        internal void Initialize()
        {
            Data = new AddinSettingsData();
            if (File.Exists(FileName))
                using (FileStream stream = File.OpenRead(FileName))
                    Data = (AddinSettingsData)new XmlSerializer(typeof(AddinSettingsData)).Deserialize(stream);
        }

        internal void Save()
        {
            Directory.CreateDirectory(Folder);
            using (FileStream stream = File.Create(FileName))
                new XmlSerializer(typeof(AddinSettingsData)).Serialize(stream, Data);
        }

        internal void Clear()
        {
            Data.Phrases.Clear();
        }

        internal void AddPhrase(string text, bool enable)
        {
            Phrase phrase = new Phrase();
            phrase.Text = text;
            phrase.Enable = enable;
            Data.Phrases.Add(phrase);
        }

        internal void DisableAllPhrases()
        {
            foreach (Phrase phrase in Data.Phrases)
                phrase.Enable = false;
            Save();
        }

        /// <summary>
        /// True when an enabled phrase stands in text, case-insensitively, more often than in
        /// hiddenBody, the quoted original of a reply or forward. found is the first such phrase.
        /// </summary>
        internal bool CheckExistsExpressions(string text, out string found, string hiddenBody)
        {
            found = string.Empty;
            foreach (Phrase phrase in Data.Phrases)
            {
                if (phrase.Enable && Count(text, phrase.Text) > Count(hiddenBody, phrase.Text))
                {
                    found = phrase.Text;
                    return true;
                }
            }
            return false;
        }

        private static int Count(string text, string phrase)
        {
            int count = 0;
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(phrase))
                return count;
            for (int i = text.IndexOf(phrase, StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf(phrase, i + phrase.Length, StringComparison.OrdinalIgnoreCase))
                count++;
            return count;
        }
    }
}

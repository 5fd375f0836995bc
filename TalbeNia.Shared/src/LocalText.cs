using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;

namespace TalbeNia.Shared
{
    public enum AppTextDef
    {
        Dlg_Update_HexConvert, Dlg_Update_ConfirmCRC, Dlg_Update_SuccessDownload, Idiom_ProgramName,
        MainMenu_MsgInvalidProjectFile, MainMenu_MsgCannotOpenFile, MainMenu_MsgNotExistOrNotValid
    }

    /// <summary>
    /// The program's texts, from the table Texts\&lt;language&gt;.txt beside the program: one
    /// "key&lt;TAB&gt;text" a line, "\n" for a line break. The language is the setting "Language".
    /// A key with no text reads as itself.
    /// </summary>
    public class LocalText
    {
        private static LocalText _instance;
        private static string _language;
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public static string TextFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Texts"); }
        }

        public static string Language
        {
            get { return _language ?? ConfigurationManager.AppSettings["Language"] ?? "en"; }
        }

        private LocalText(string language)
        {
            string path = Path.Combine(TextFolder, language + ".txt");
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) _texts[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", Environment.NewLine);
            }
        }

        public static LocalText GetInstance()
        {
            return _instance ?? (_instance = new LocalText(Language));
        }

        public string GetAppText(string key)
        {
            string text;
            return key != null && _texts.TryGetValue(key, out text) ? text : key;
        }

        public string GetAppText(AppTextDef key)
        {
            return GetAppText(key.ToString());
        }

        public string GetDomainText(string key)
        {
            return GetAppText(key);
        }

        /// <summary>Makes a shipped table the one in force, in the settings and from now on.</summary>
        public static void SetLanguage(string language)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("Language");
            config.AppSettings.Settings.Add("Language", language);
            config.Save(ConfigurationSaveMode.Modified);
            _language = language;
            _instance = null;
        }

        /// <summary>Sets the calling thread's UI culture to the language in force, if it names a culture.</summary>
        public static void SetLanguageByCurrentOption()
        {
            try { Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Language); }
            catch (CultureNotFoundException) { }
        }
    }
}

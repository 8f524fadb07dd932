/*
 * Exposes launcher preferences and file paths as static properties backed by a settings.xml file
 * under the user's Documents folder. Each getter calls ReadValueSafe, which reloads the file,
 * looks up /settings/<key> and substitutes a default when the value is missing or empty. Getters
 * then parse the text into bool, enum or path values. Each setter calls WriteValue, which loads
 * the file or creates a <settings> root, adds or updates the element and saves the whole file
 * again. Read and write failures are swallowed, so an unreadable file just yields the defaults.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using WelteTix.Enums;

namespace WelteTix.Data
{

    public static class Settings
    {
        private static readonly string SettingsPath;

        /// <summary>
        /// Only the folders under Documents are created here. The default data-container paths
        /// below point under ApplicationData, and nothing here creates those folders.
        /// </summary>
        static Settings()
        {
            SettingsPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "WelteTix",
                "Phoenix Launcher",
                "settings.xml");

            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "WelteTix")))
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "WelteTix"));
            }

            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "WelteTix", "Phoenix Launcher")))
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "WelteTix", "Phoenix Launcher"));
            }
        }

        public static bool HideOnGameLaunch
        {
            get
            {
                // bool.Parse accepts the "True"/"False" text that bool.ToString writes, in any
                // letter case. Any other stored text throws FormatException to the caller, because
                // parsing happens outside the try in ReadValue.
                return bool.Parse(ReadValueSafe("HideOnGameLaunch", "true"));
            }
            set
            {
                WriteValue("HideOnGameLaunch", value.ToString());
            }
        }

        public static bool ShowUpdateNotifications
        {
            get
            {
                return bool.Parse(ReadValueSafe("ShowUpdateNotifications", "true"));
            }
            set
            {
                WriteValue("ShowUpdateNotifications", value.ToString());
            }
        }

        public static bool LaunchOnStartup
        {
            get
            {
                return bool.Parse(ReadValueSafe("LaunchOnStartup", "false"));
            }
            set
            {
                WriteValue("LaunchOnStartup", value.ToString());
            }
        }

        public static bool AutoLogin
        {
            get
            {
                return bool.Parse(ReadValueSafe("AutoLogin", "false"));
            }
            set
            {
                WriteValue("AutoLogin", value.ToString());
            }
        }

        public static string AutoLoginUser
        {
            get
            {
                // When no user is stored, ReadValueSafe gets an empty value and an empty default,
                // so this returns null rather than "".
                return ReadValueSafe("AutoLoginUser", "");
            }
            set
            {
                // Assigning null throws NullReferenceException here, because ToString runs before
                // WriteValue's catch is reached.
                WriteValue("AutoLoginUser", value.ToString());
            }
        }

        public static bool RisenSsl
        {
            get
            {
                return bool.Parse(ReadValueSafe("RisenSsl", "false"));
            }
            set
            {
                WriteValue("RisenSsl", value.ToString());
            }
        }

        public static bool AskUpdate
        {
            get
            {
                return bool.Parse(ReadValueSafe("AskUpdate", "true"));
            }
            set
            {
                WriteValue("AskUpdate", value.ToString());
            }
        }

        public static bool AllowBetaUpdates
        {
            get
            {
                return bool.Parse(ReadValueSafe("AllowBetaUpdates", "false"));
            }
            set
            {
                WriteValue("AllowBetaUpdates", value.ToString());
            }
        }

        public static string PlayerDataContainer
        {
            get
            {
                return ReadValueSafe("PlayerDataContainer", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelteTix", "Phoenix Launcher", "userdata.dat"));
            }
            set
            {
                WriteValue("PlayerDataContainer", value.ToString());
            }
        }

        public static string RememberMeContainer
        {
            get
            {
                return ReadValueSafe("RememberMeContainer", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelteTix", "Phoenix Launcher", "usermemory.dat"));
            }
            set
            {
                WriteValue("RememberMeContainer", value.ToString());
            }
        }

        public static string SecureDataContainer
        {
            get
            {
                return ReadValueSafe("SecureDataContainer", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelteTix", "Phoenix Launcher", "secdata.dat"));
            }
            set
            {
                WriteValue("SecureDataContainer", value.ToString());
            }
        }

        public static bool RememberMeReset
        {
            get
            {
                // The value is stored under the key RememberMeReset25, not the property name.
                // Changing that key makes existing stored values unreachable, and reads fall back
                // to false.
                return bool.Parse(ReadValueSafe("RememberMeReset25", "false"));
            }
            set
            {
                WriteValue("RememberMeReset25", value.ToString());
            }
        }

        public static GameType LastSelectedGame
        {
            get
            {
                // Enum.Parse throws if the stored text is neither a GameType name nor a number.
                // The default PhoenixHeroes applies only when the element is absent or empty.
                return (GameType)Enum.Parse(typeof(GameType), ReadValueSafe("LastSelectedGame", "PhoenixHeroes"));
            }
            set
            {
                WriteValue("LastSelectedGame", Convert.ToString(value));
            }
        }

        public static bool InstallFinished
        {
            get
            {
                return bool.Parse(ReadValueSafe("InstallFinished", "false"));
            }
            set
            {
                WriteValue("InstallFinished", value.ToString());
            }
        }

        public static string GamePath
        {
            get
            {
                // The default is relative to the current working directory, so it depends on where
                // the process was started.
                var value = ReadValueSafe("GamePath", Path.Combine(Directory.GetCurrentDirectory(), "Phoenix Games"));
                // A stored path that no longer exists is ignored in favour of the default, but the
                // stored value itself is left unchanged.
                if (!Directory.Exists(value))
                    return Path.Combine(Directory.GetCurrentDirectory(), "Phoenix Games");
                return value;
            }
            set
            {
                WriteValue("GamePath", value.ToString());
            }
        }

        public static bool IsFirstRun
        {
            get
            {
                return bool.Parse(ReadValueSafe("IsFirstRun", "true"));
            }
            set
            {
                WriteValue("IsFirstRun", value.ToString());
            }
        }

        public static string DeveloperGamePath
        {
            get
            {
                // Unlike GamePath, this value is returned without checking that the directory
                // exists.
                return ReadValueSafe("DeveloperGamePath", Path.Combine(Directory.GetCurrentDirectory(), "Phoenix Games Developer"));
            }
            set
            {
                WriteValue("DeveloperGamePath", value.ToString());
            }
        }

        public static Version GetGameVersion(string game, bool isDeveloper = false)
        {
            // Expects version.txt directly under <base>/<game>, with the base chosen by
            // isDeveloper. A missing file returns null instead of throwing.
            if(!File.Exists(Path.Combine(isDeveloper ? DeveloperGamePath : GamePath, game, "version.txt")))
                return null;

            var versionText = File.ReadAllText(Path.Combine(isDeveloper ? DeveloperGamePath : GamePath, game, "version.txt"));

            // Version.TryParse needs two to four numeric components, so text such as "1.4.2"
            // parses while "1" or an empty file returns null.
            if (!Version.TryParse(versionText, out var v))
                return null;

            return v;
        }
        #region Backend
        private static string ReadValue(string pstrValueName)
        {
            try
            {
                // The file is reparsed on every read, so each property access costs a full XML
                // load. A missing or malformed file lands in the catch and returns empty.
                XPathDocument objXPathDoc = new XPathDocument(SettingsPath);
                XPathNavigator objXPathNav = objXPathDoc.CreateNavigator();
                XPathExpression objXPathExpression = objXPathNav.Compile("/settings/" + pstrValueName);
                XPathNodeIterator objXPathNodeIterator = objXPathNav.Select(objXPathExpression);
                while (objXPathNodeIterator.MoveNext())
                {
                    // Only the first matching node is used. Its Value is the concatenated text of
                    // the element and its descendants.
                    return objXPathNodeIterator.Current.Value;
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string ReadValueSafe(string pstrValueName, string defaultValue = "")
        {
            var value = ReadValue(pstrValueName);
            // An element stored as empty text cannot be told apart from a missing one; both fall
            // through to the default.
            if (!string.IsNullOrEmpty(value))
                return value;
              
            if (!string.IsNullOrEmpty(defaultValue))
                return defaultValue;

            // Reached only when both the stored value and the default are empty. Callers that pass
            // bool.Parse a non-empty default never get here.
            return null;
        }

        private static void WriteValue(string pstrValueName, string pstrValueToWrite)
        {
            try
            {
                XmlDocument objXmlDocument = new XmlDocument();
                // A missing file starts a fresh document with an empty <settings> root. The
                // directory is recreated in case it was deleted after the static constructor ran.
                if (File.Exists(SettingsPath))
                {
                    using (XmlTextReader objXmlTextReader = new XmlTextReader(SettingsPath))
                    {
                        objXmlDocument.Load(objXmlTextReader);
                    }
                }
                else
                {
                    string path = Path.GetDirectoryName(SettingsPath);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    objXmlDocument.AppendChild(objXmlDocument.CreateElement("settings"));
                }
                XmlElement root = objXmlDocument.DocumentElement;
                XmlNode value = root.SelectSingleNode("/settings/" + pstrValueName);
                if (value == null)
                {
                    // Selects the root element again and appends the new key under it. If an
                    // existing file's root is not <settings>, this returns null, and the resulting
                    // exception is swallowed, so nothing is saved.
                    value = objXmlDocument.SelectSingleNode("settings");
                    XmlElement data = objXmlDocument.CreateElement(pstrValueName);
                    data.InnerText = pstrValueToWrite;
                    value.AppendChild(data);
                    objXmlDocument.Save(SettingsPath);
                }
                else
                {
                    value.InnerText = pstrValueToWrite;
                    objXmlDocument.Save(SettingsPath);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}

/*
 * Keeps the program's settings in one static string-to-string dictionary that is read from and
 * written to a text file of key=value lines. Load fills the dictionary and then upgrades older
 * content. The typed static properties convert their entry on every get and set, and Save writes
 * the whole dictionary back, sorted by key. A getter that finds no entry stores its default, and
 * so do the int and float getters when they find text they cannot parse, so Save also writes every
 * setting read since start-up. Load has to run before any property is read, because adding a key
 * that is already present throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TorsaNor.Sys
{
    /// <summary>
    /// Every member is static, so the class is used without an instance, and all values live in Dic
    /// until Save writes them.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Layout version of the stored file. On Load, a file whose Config.VersionNumber is lower
        /// than this, including a file without that key (read as 0), is upgraded and then marked
        /// with this number.
        /// </summary>
        private static int VersionNumber = 1;

        #region Persistent Content

        /// <summary>
        /// Reads the file into the store, then upgrades it. A missing file leaves the store empty
        /// but for this version's number, so every value comes from its default and the file
        /// first saved by this version needs no upgrade.
        /// </summary>
        public static void Load()
        {
            // With no file there is nothing to parse and nothing to upgrade, so CheckUpdateNeeded
            // is skipped.
            if (!File.Exists(ConfigFilePath()))
            {
                ConfigVersionNumber = VersionNumber;
                return;
            }

            // A failure anywhere in the read, such as a duplicate key making Dic.Add throw, stops
            // the loop at that line. Entries read before it stay in Dic, and the upgrade below
            // still runs.
            try
            {
                foreach (string line in File.ReadAllLines(ConfigFilePath()))
                {
                    string key, val;
                    GetKeyValue(line, out key, out val);
                    // Lines without a separator, or with an empty key or value, are dropped. For
                    // example, "Ui.WhiteBackground=" is skipped, so that setting later falls back
                    // to its default.
                    if (key.Length > 0 && val.Length > 0)
                        Dic.Add(key, val);
                }
            }
            catch
            {
                // Only a warning is shown and no exception leaves Load, so the program goes on
                // with whatever was read plus defaults.
                MessageBox.Show("Error reading RalnoVio.config file. Check syntax.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Runs after the read so that it sees the version number stored in the file.
            CheckUpdateNeeded();
        }


        /// <summary>
        /// Writes every entry in Dic, including defaults that getters have added, as key=value
        /// lines sorted by key, and replaces the whole file. Exceptions from the write are not
        /// caught here and reach the caller.
        /// </summary>
        public static void Save()
        {
            SortedDictionary<string, string> sdic = new SortedDictionary<string, string>(Dic);
            List<string> list = new List<string>();
            foreach (var item in sdic)
            {
                list.Add(item.Key + "=" + item.Value);
            }

            // Creates the settings folder first, since the file cannot be written into a folder
            // that does not exist yet. The call does nothing if the folder is already there.
            Directory.CreateDirectory(Global.ApplicationConfigFolder);
            File.WriteAllLines(ConfigFilePath(), list.ToArray());
        }


        /// <summary>
        /// Upgrades content loaded from an older file. Reading ConfigVersionNumber inserts "0" when
        /// the key is missing. The stored number is then raised to VersionNumber, so the upgrade
        /// runs only once per file once Save has been called.
        /// </summary>
        private static void CheckUpdateNeeded()
        {
            int v = ConfigVersionNumber;
            if (v >= VersionNumber)
                return;

            ConfigVersionNumber = VersionNumber;

            // For files from version 0, every key starting with "Ui.Color" is removed, so all
            // colour and wire-opacity settings fall back to the defaults in the colour list below.
            if (v == 0)
            {
                // Keys are gathered first and removed in a second loop, because removing entries
                // from a Dictionary while enumerating it throws.
                List<string> list = new List<string>();
                foreach (var item in Dic)
                {
                    if (item.Key.StartsWith("Ui.Color"))
                    {
                        list.Add(item.Key);
                    }
                }

                foreach (var item in list)
                {
                    Dic.Remove(item);
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Runtime switches kept in memory only; they have no key in Dic and are never saved.
        /// </summary>
        public static bool TemporaryEvaluationLicense = false;
        public static bool EnableLocalization = true;

        static char DataSeparator = '=';
        /// <summary>
        /// GetKeyValue splits each line on this '=' character.
        /// </summary>
        private static char[] Separators = { DataSeparator };

        /// <summary>
        /// Backing store for every persisted setting. It maps the dotted key, as written in the
        /// file, to its raw text; each property parses that text on every read.
        /// </summary>
        private static Dictionary<string, string> Dic = new Dictionary<string, string>();

        /// <summary>
        /// Read by CheckUpdateNeeded and set by Load and CheckUpdateNeeded. A missing key reads as
        /// 0.
        /// </summary>
        private static int ConfigVersionNumber { get => GetDicValue("Config.VersionNumber", 0); set => Dic["Config.VersionNumber"] = value.ToString(); }

        /// <summary>
        /// Bool settings are stored as "1" or "0" through ToStr, and only "1" reads back as true.
        /// </summary>
        public static bool LicenseGetFromServer { get => GetDicValue("License.GetFromServer", false); set => Dic["License.GetFromServer"] = ToStr(value); }
        public static bool LiceseServerWinAuthentication { get => GetDicValue("Licese.ServerWinAuthentication", false); set => Dic["Licese.ServerWinAuthentication"] = ToStr(value); }
        /// <summary>
        /// String setters trim the value before storing it, so surrounding spaces never reach the
        /// file.
        /// </summary>
        public static string LicenseServerIPName { get => GetDicValue("License.ServerIPName", "localhost"); set => Dic["License.ServerIPName"] = value.Trim(); }
        public static int LicenseServerPort { get => GetDicValue("License.ServerPort", 55301); set => Dic["License.ServerPort"] = value.ToString(); }

        public static bool MessagesOptFinishedDialog { get => GetDicValue("Messages.OptFinishedDialog", true); set => Dic["Messages.OptFinishedDialog"] = ToStr(value); }
        public static bool MessagesOptFinishedMail { get => GetDicValue("Messages.OptFinishedMail", false); set => Dic["Messages.OptFinishedMail"] = ToStr(value); }
        public static string MessagesMailSmtpServer { get => GetDicValue("Messages.MailSmtpServer", string.Empty); set => Dic["Messages.MailSmtpServer"] = value.Trim(); }
        public static int MessagesMailServerPort { get => GetDicValue("Messages.MailServerPort", 587); set => Dic["Messages.MailServerPort"] = value.ToString(); }
        public static bool MessagesMailServerEnableSsl { get => GetDicValue("Messages.MailServerEnableSsl", false); set => Dic["Messages.MailServerEnableSsl"] = ToStr(value); }
        public static bool MessagesMailServerAuthenticate { get => GetDicValue("Messages.MailServerAuthenticate", true); set => Dic["Messages.MailServerAuthenticate"] = ToStr(value); }
        public static string MessagesMailAccountName { get => GetDicValue("Messages.MailAccountName", string.Empty); set => Dic["Messages.MailAccountName"] = value.Trim(); }
        /// <summary>
        /// The stored form is the UTF-8 bytes of the trimmed text written as decimal numbers, each
        /// followed by ';'. For example, "ab" is stored as "97;98;". The getter turns that back
        /// into text, and malformed content reads as an empty string.
        /// </summary>
        public static string MessagesMailAccountPwd { get => FromByteList(GetDicValue("Messages.MailAccountPwd", string.Empty)); set => Dic["Messages.MailAccountPwd"] = ToByteList(value.Trim()); }
        public static string MessagesMailAdrFrom { get => GetDicValue("Messages.MailAdrFrom", string.Empty); set => Dic["Messages.MailAdrFrom"] = value.Trim(); }
        public static string MessagesMailAdrTo { get => GetDicValue("Messages.MailAdrTo", string.Empty); set => Dic["Messages.MailAdrTo"] = value.Trim(); }

        public static bool UiPanelProjectVisible { get => GetDicValue("Ui.PanelProjectVisible", true); set => Dic["Ui.PanelProjectVisible"] = ToStr(value); }
        public static bool UiPanelGraphicsVisible { get => GetDicValue("Ui.PanelGraphicsVisible", true); set => Dic["Ui.PanelGraphicsVisible"] = ToStr(value); }
        public static bool UiWhiteBackground { get => GetDicValue("Ui.WhiteBackground", false); set => Dic["Ui.WhiteBackground"] = ToStr(value); }
        public static bool UiEditConfirmDelete { get => GetDicValue("Ui.EditConfirmDelete", true); set => Dic["Ui.EditConfirmDelete"] = ToStr(value); }

        /// <summary>
        /// With EnableLocalization false, the getter returns 0 without touching Dic, and the setter
        /// discards the value, so a stored index is neither read nor changed.
        /// </summary>
        public static int UiLocalizationIndex { get => EnableLocalization ? GetDicValue("Ui.LocalizationIndex", 0) : 0; set { if (EnableLocalization) Dic["Ui.LocalizationIndex"] = value.ToString(); } }

        // Background
        public static Color UiColorBgwTop { get => Color.FromArgb(GetDicValue("Ui.ColorBgwTop", cBgTop)); set => Dic["Ui.ColorBgwTop"] = value.ToArgb().ToString(); }
        /// <summary>
        /// Colours are stored as the decimal ToArgb integer. A colour built from three components
        /// has alpha 255, so cWire, for example, is stored as "-16777216". Removing a "Ui.Color"
        /// key restores the default from the colour list.
        /// </summary>
        public static Color UiColorBgwMiddle { get => Color.FromArgb(GetDicValue("Ui.ColorBgwMiddle", cBgMid)); set => Dic["Ui.ColorBgwMiddle"] = value.ToArgb().ToString(); }
        public static Color UiColorBgwBottom { get => Color.FromArgb(GetDicValue("Ui.ColorBgwBottom", cBgBot)); set => Dic["Ui.ColorBgwBottom"] = value.ToArgb().ToString(); }

        public static Color UiColorModelFree { get => Color.FromArgb(GetDicValue("Ui.ColorModelFree", cFree)); set => Dic["Ui.ColorModelFree"] = value.ToArgb().ToString(); }
        public static Color UiColorModelFixed { get => Color.FromArgb(GetDicValue("Ui.ColorModelFixed", cFixed)); set => Dic["Ui.ColorModelFixed"] = value.ToArgb().ToString(); }
        public static Color UiColorModelExcluded { get => Color.FromArgb(GetDicValue("Ui.ColorModelExcluded", cExcluded)); set => Dic["Ui.ColorModelExcluded"] = value.ToArgb().ToString(); }
        public static Color UiColorModelContact { get => Color.FromArgb(GetDicValue("Ui.ColorModelContact", cContact)); set => Dic["Ui.ColorModelContact"] = value.ToArgb().ToString(); }
        public static Color UiColorModelInner { get => Color.FromArgb(GetDicValue("Ui.ColorModelInner", cInner)); set => Dic["Ui.ColorModelInner"] = value.ToArgb().ToString(); }
        public static Color UiColorModelHighlight { get => Color.FromArgb(GetDicValue("Ui.ColorModelHighlight", cHighlight)); set => Dic["Ui.ColorModelHighlight"] = value.ToArgb().ToString(); }
        public static Color UiColorModelRNodes { get => Color.FromArgb(GetDicValue("Ui.ColorModelRNodes", cRNodes)); set => Dic["Ui.ColorModelRNodes"] = value.ToArgb().ToString(); }
        public static Color UiColorModelSupports { get => Color.FromArgb(GetDicValue("Ui.ColorModelSupports", cSupports)); set => Dic["Ui.ColorModelSupports"] = value.ToArgb().ToString(); }
        public static Color UiColorModelLoads { get => Color.FromArgb(GetDicValue("Ui.ColorModelLoads", cLoads)); set => Dic["Ui.ColorModelLoads"] = value.ToArgb().ToString(); }
        public static Color UiColorModelWire { get => Color.FromArgb(GetDicValue("Ui.ColorModelWire", cWire)); set => Dic["Ui.ColorModelWire"] = value.ToArgb().ToString(); }
        /// <summary>
        /// Opacities are written and parsed with the invariant culture, so 0.1 is stored as "0.1"
        /// whatever the system locale is. Text that does not parse, such as "0,1", is replaced by
        /// the default.
        /// </summary>
        public static float UiColorModelOpacityWire { get => GetDicValue("Ui.ColorModelOpacityWire", 0.1f); set => Dic["Ui.ColorModelOpacityWire"] = Convert.ToString(value, NumberFormatInfo.InvariantInfo); }

        /// <summary>
        /// Each view group (Model, Cfg, Ana, Opt, Exp) has its own keys but shares defaults from
        /// the colour list. Changing a c-field therefore changes that default in every group that
        /// has no stored value.
        /// </summary>
        public static Color UiColorCfgFree { get => Color.FromArgb(GetDicValue("Ui.ColorCfgFree", cFree)); set => Dic["Ui.ColorCfgFree"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgFixed { get => Color.FromArgb(GetDicValue("Ui.ColorCfgFixed", cFixed)); set => Dic["Ui.ColorCfgFixed"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgExcluded { get => Color.FromArgb(GetDicValue("Ui.ColorCfgExcluded", cExcluded)); set => Dic["Ui.ColorCfgExcluded"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgContact { get => Color.FromArgb(GetDicValue("Ui.ColorCfgContact", cContact)); set => Dic["Ui.ColorCfgContact"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgStripped { get => Color.FromArgb(GetDicValue("Ui.ColorCfgStripped", cStripped)); set => Dic["Ui.ColorCfgStripped"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgCut { get => Color.FromArgb(GetDicValue("Ui.ColorCfgCut", cCut)); set => Dic["Ui.ColorCfgCut"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgInner { get => Color.FromArgb(GetDicValue("Ui.ColorCfgInner", cInner)); set => Dic["Ui.ColorCfgInner"] = value.ToArgb().ToString(); }
        public static Color UiColorCfgWire { get => Color.FromArgb(GetDicValue("Ui.ColorCfgWire", cWire)); set => Dic["Ui.ColorCfgWire"] = value.ToArgb().ToString(); }
        public static float UiColorCfgOpacityWire { get => GetDicValue("Ui.ColorCfgOpacityWire", 0.1f); set => Dic["Ui.ColorCfgOpacityWire"] = Convert.ToString(value, NumberFormatInfo.InvariantInfo); }

        public static Color UiColorAnaFree { get => Color.FromArgb(GetDicValue("Ui.ColorAnaFree", cFree)); set => Dic["Ui.ColorAnaFree"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaFixed { get => Color.FromArgb(GetDicValue("Ui.ColorAnaFixed", cFixed)); set => Dic["Ui.ColorAnaFixed"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaExcluded { get => Color.FromArgb(GetDicValue("Ui.ColorAnaExcluded", cExcluded)); set => Dic["Ui.ColorAnaExcluded"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaContact { get => Color.FromArgb(GetDicValue("Ui.ColorAnaContact", cContact)); set => Dic["Ui.ColorAnaContact"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaStripped { get => Color.FromArgb(GetDicValue("Ui.ColorAnaStripped", cStripped)); set => Dic["Ui.ColorAnaStripped"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaCut { get => Color.FromArgb(GetDicValue("Ui.ColorAnaCut", cCut)); set => Dic["Ui.ColorAnaCut"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaInner { get => Color.FromArgb(GetDicValue("Ui.ColorAnaInner", cInner)); set => Dic["Ui.ColorAnaInner"] = value.ToArgb().ToString(); }
        public static Color UiColorAnaWire { get => Color.FromArgb(GetDicValue("Ui.ColorAnaWire", cWire)); set => Dic["Ui.ColorAnaWire"] = value.ToArgb().ToString(); }
        public static float UiColorAnaOpacityWire { get => GetDicValue("Ui.ColorAnaOpacityWire", 0.1f); set => Dic["Ui.ColorAnaOpacityWire"] = Convert.ToString(value, NumberFormatInfo.InvariantInfo); }

        public static Color UiColorOptFree { get => Color.FromArgb(GetDicValue("Ui.ColorOptFree", cFree)); set => Dic["Ui.ColorOptFree"] = value.ToArgb().ToString(); }
        public static Color UiColorOptFixed { get => Color.FromArgb(GetDicValue("Ui.ColorOptFixed", cFixed)); set => Dic["Ui.ColorOptFixed"] = value.ToArgb().ToString(); }
        public static Color UiColorOptExcluded { get => Color.FromArgb(GetDicValue("Ui.ColorOptExcluded", cExcluded)); set => Dic["Ui.ColorOptExcluded"] = value.ToArgb().ToString(); }
        public static Color UiColorOptContact { get => Color.FromArgb(GetDicValue("Ui.ColorOptContact", cContact)); set => Dic["Ui.ColorOptContact"] = value.ToArgb().ToString(); }
        public static Color UiColorOptStripped { get => Color.FromArgb(GetDicValue("Ui.ColorOptStripped", cStripped)); set => Dic["Ui.ColorOptStripped"] = value.ToArgb().ToString(); }
        public static Color UiColorOptCut { get => Color.FromArgb(GetDicValue("Ui.ColorOptCut", cCut)); set => Dic["Ui.ColorOptCut"] = value.ToArgb().ToString(); }
        public static Color UiColorOptInner { get => Color.FromArgb(GetDicValue("Ui.ColorOptInner", cInner)); set => Dic["Ui.ColorOptInner"] = value.ToArgb().ToString(); }
        public static Color UiColorOptWire { get => Color.FromArgb(GetDicValue("Ui.ColorOptWire", cWire)); set => Dic["Ui.ColorOptWire"] = value.ToArgb().ToString(); }
        public static float UiColorOptOpacityWire { get => GetDicValue("Ui.ColorOptOpacityWire", 0.1f); set => Dic["Ui.ColorOptOpacityWire"] = Convert.ToString(value, NumberFormatInfo.InvariantInfo); }

        public static Color UiColorExpFree { get => Color.FromArgb(GetDicValue("Ui.ColorExpFree", cFree)); set => Dic["Ui.ColorExpFree"] = value.ToArgb().ToString(); }
        public static Color UiColorExpFixed { get => Color.FromArgb(GetDicValue("Ui.ColorExpFixed", cFixed)); set => Dic["Ui.ColorExpFixed"] = value.ToArgb().ToString(); }
        public static Color UiColorExpStripped { get => Color.FromArgb(GetDicValue("Ui.ColorExpStripped", cStripped)); set => Dic["Ui.ColorExpStripped"] = value.ToArgb().ToString(); }
        public static Color UiColorExpCut { get => Color.FromArgb(GetDicValue("Ui.ColorExpCut", cCut)); set => Dic["Ui.ColorExpCut"] = value.ToArgb().ToString(); }
        public static Color UiColorExpInner { get => Color.FromArgb(GetDicValue("Ui.ColorExpInner", cInner)); set => Dic["Ui.ColorExpInner"] = value.ToArgb().ToString(); }
        public static Color UiColorExpSelected { get => Color.FromArgb(GetDicValue("Ui.ColorExpSelected", cSelected)); set => Dic["Ui.ColorExpSelected"] = value.ToArgb().ToString(); }
        public static Color UiColorExpChanged { get => Color.FromArgb(GetDicValue("Ui.ColorExpChanged", cChanged)); set => Dic["Ui.ColorExpChanged"] = value.ToArgb().ToString(); }
        public static Color UiColorExpWire { get => Color.FromArgb(GetDicValue("Ui.ColorExpWire", cWire)); set => Dic["Ui.ColorExpWire"] = value.ToArgb().ToString(); }
        public static float UiColorExpOpacityWire { get => GetDicValue("Ui.ColorExpOpacityWire", 0.1f); set => Dic["Ui.ColorExpOpacityWire"] = Convert.ToString(value, NumberFormatInfo.InvariantInfo); }

        // Color List
        static readonly int cBgTop = Color.FromArgb(240, 245, 255).ToArgb();
        /// <summary>
        /// Default colours as ARGB integers, all fully opaque. Top and bottom background share the
        /// same components.
        /// </summary>
        static readonly int cBgMid = Color.FromArgb(215, 220, 235).ToArgb();
        static readonly int cBgBot = Color.FromArgb(240, 245, 255).ToArgb();
        static readonly int cFree = Color.FromArgb(80, 150, 210).ToArgb();
        static readonly int cFixed = Color.FromArgb(140, 150, 170).ToArgb();
        static readonly int cExcluded = Color.FromArgb(110, 90, 80).ToArgb();
        static readonly int cContact = Color.FromArgb(90, 70, 110).ToArgb();
        static readonly int cInner = Color.FromArgb(170, 140, 130).ToArgb();
        static readonly int cStripped = Color.FromArgb(90, 170, 150).ToArgb();
        static readonly int cCut = Color.FromArgb(220, 140, 60).ToArgb();
        static readonly int cHighlight = Color.FromArgb(20, 200, 20).ToArgb();
        static readonly int cRNodes = Color.FromArgb(20, 180, 100).ToArgb();
        static readonly int cSupports = Color.FromArgb(90, 110, 240).ToArgb();
        static readonly int cLoads = Color.FromArgb(220, 80, 120).ToArgb();
        static readonly int cSelected = Color.FromArgb(40, 200, 250).ToArgb();
        static readonly int cChanged = Color.FromArgb(190, 110, 120).ToArgb();
        static readonly int cWire = Color.FromArgb(0, 0, 0).ToArgb();

        #endregion

        #region Window Positions

        /// <summary>
        /// Reads a tool window's saved location from the keys "Tool.&lt;toolname&gt;.WLocX" and
        /// "Tool.&lt;toolname&gt;.WLocY". For toolname "Mesh", the keys are "Tool.Mesh.WLocX" and
        /// "Tool.Mesh.WLocY". A missing coordinate is 0 and is stored as "0".
        /// </summary>
        public static Point ToolWindowPosition(string toolname)
        {
            int x = GetDicValue("Tool." + toolname + ".WLocX", 0);
            int y = GetDicValue("Tool." + toolname + ".WLocY", 0);

            return new Point(x, y);
        }


        /// <summary>
        /// Writes the same two keys that ToolWindowPosition reads, overwriting any earlier values.
        /// They reach the file only when Save is called.
        /// </summary>
        public static void SetToolWindowPosition(string toolname, int x, int y)
        {
            Dic["Tool." + toolname + ".WLocX"] = x.ToString();
            Dic["Tool." + toolname + ".WLocY"] = y.ToString();
        }
        #endregion

        #region import, export and general system options

        public static bool SystemDeleteFemmFiles { get => GetDicValue("System.DeleteFemmFiles", true); set => Dic["System.DeleteFemmFiles"] = ToStr(value); }
        public static string SystemOpenProjectFolder { get => GetDicValue("System.OpenProjectFolder", string.Empty); set => Dic["System.OpenProjectFolder"] = value.Trim(); }

        /// <summary>
        /// Returns the parent of the last opened project folder, or an empty string if that folder
        /// no longer exists or its parent cannot be found. For "C:\Work\ProjA", the result is
        /// "C:\Work".
        /// </summary>
        public static string SystemGetNewProjectFolder()
        {
            string path = SystemOpenProjectFolder;

            if (Directory.Exists(path))
            {
                // An exception from the lookup, including one from a root path that has no parent,
                // falls through to the empty result.
                try
                {
                    DirectoryInfo dirInfo = Directory.GetParent(path);
                    if (dirInfo.Exists)
                        return dirInfo.FullName;
                }
                catch { }
            }

            return string.Empty;
        }

        /// <summary>
        /// Has no setter, so it can be turned on only by editing the file. Reading it adds "0" to
        /// Dic, so the key appears in the file after the next Save.
        /// </summary>
        public static bool SystemDeveloperMode { get => GetDicValue("System.DeveloperMode", false); }

        public static bool ImportConvertRbe3ToRbe2 { get => GetDicValue("Import.ConvertRbe3ToRbe2", false); }

        #endregion

        #region File Read-Write Helper

        /// <summary>
        /// Builds the path to the file that both Load and Save use, from the folder and file name
        /// held by Global.
        /// </summary>
        private static string ConfigFilePath()
        {
            return Path.Combine(Global.ApplicationConfigFolder, Global.ConfigFileName);
        }

        /// <summary>
        /// Only the text before the first '=' becomes the key, and only the text between the first
        /// and second '=' becomes the value; both are trimmed. For example, "A = 1 = 2" yields key
        /// "A" and value "1". A line without '=' yields two empty strings.
        /// </summary>
        private static void GetKeyValue(string dataline, out string key, out string val)
        {
            string[] dataTokens = dataline.Split(Separators);
            if (dataTokens.Length < 2)
            {
                key = string.Empty;
                val = string.Empty;
                return;
            }

            key = dataTokens[0].Trim();
            val = dataTokens[1].Trim();
        }

        /// <summary>
        /// Bool lookup. Any stored text other than "1", such as "true", reads as false and is left
        /// unchanged in Dic. A missing key gets the default stored as "1" or "0".
        /// </summary>
        private static bool GetDicValue(string key, bool defaultval)
        {
            if (Dic.TryGetValue(key, out string val))
            {
                return ToBool(val);
            }
            else
            {
                Dic.Add(key, ToStr(defaultval));
                return defaultval;
            }
        }

        /// <summary>
        /// String lookup. The stored text is returned as it stands. A missing key gets the default
        /// stored, so an empty default produces an empty entry that Save writes as "key=".
        /// </summary>
        private static string GetDicValue(string key, string defaultval)
        {
            if (Dic.TryGetValue(key, out string val))
            {
                return val;
            }
            else
            {
                Dic.Add(key, defaultval);
                return defaultval;
            }
        }

        /// <summary>
        /// Int lookup. Stored text that int.TryParse rejects, such as "abc" or a number beyond the
        /// int range, is overwritten with the default, so the next Save writes the default back to
        /// the file.
        /// </summary>
        private static int GetDicValue(string key, int defaultval)
        {
            if (Dic.TryGetValue(key, out string val))
            {
                if (int.TryParse(val, out int num))
                {
                    return num;
                }
                else
                {
                    Dic[key] = defaultval.ToString();
                    return defaultval;
                }
            }
            else
            {
                Dic.Add(key, defaultval.ToString());
                return defaultval;
            }
        }

        /// <summary>
        /// Float lookup using the invariant culture, with the same replace-on-failure rule as the
        /// int lookup. A missing key is stored with the indexer, which does the same as Add here
        /// because the key is absent.
        /// </summary>
        private static float GetDicValue(string key, float defaultval)
        {
            if (Dic.TryGetValue(key, out string val))
            {
                if (float.TryParse(val, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out float num))
                {
                    return num;
                }
                else
                {
                    Dic[key] = Convert.ToString(defaultval, NumberFormatInfo.InvariantInfo);
                    return defaultval;
                }
            }
            else
            {
                Dic[key] = Convert.ToString(defaultval, NumberFormatInfo.InvariantInfo);
                return defaultval;
            }
        }

        /// <summary>
        /// Encodes text as its UTF-8 bytes in decimal, each followed by ';'. An empty string yields
        /// an empty result, and the fallback ";" decodes back to an empty string.
        /// </summary>
        private static string ToByteList(string txt)
        {
            try
            {
                StringBuilder sb = new StringBuilder(64);
                foreach (byte b in Encoding.UTF8.GetBytes(txt))
                {
                    sb.Append(b.ToString());
                    sb.Append(';');
                }
                return sb.ToString();
            }
            catch { return ";"; }
        }

        /// <summary>
        /// Decodes ToByteList output. Empty pieces between ';' are ignored. If any piece is not a
        /// number from 0 to 255, such as "300" or "x", the whole result is an empty string.
        /// </summary>
        private static string FromByteList(string list)
        {
            try
            {
                List<byte> bytes = new List<byte>();
                foreach(var item in list.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    bytes.Add(Convert.ToByte(item));
                }
                return Encoding.UTF8.GetString(bytes.ToArray());
            }
            catch { return string.Empty; }
        }

        private static string ToStr(bool b)
        {
            return b ? "1" : "0";
        }

        /// <summary>
        /// Only "1" counts as true; "0", "true" or any other text gives false.
        /// </summary>
        private static bool ToBool(string val)
        {
            return val == "1" ? true : false;
        }


        #endregion
    }
}

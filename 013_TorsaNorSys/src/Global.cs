/*
 * Gathers the application's shared static settings: names, file-dialog filters and extensions,
 * case-insensitive checks of source file extensions, folder paths and version strings. The path
 * fields stay empty until InitializeDirectories fills them from the executable location and the
 * common application data folder. The version members read appVersion and appBuild, which stay
 * null until GetIniAppVersionInfo runs. Both initializers must therefore be called before any path
 * or version member is used.
 */
namespace TorsaNor.Sys
{
    using System;
    using System.IO;
    using System.Reflection;

    public static class Global
    {
        // any of the application specific configuration file path relative to the ApplicationConfigFolder direcory
        public static string ConfigFileName = "RalnoVio.config";

        // application help & docs
        public static string HelpReaderFileName = "RalnoVioHelpReader.exe";

        // field viewer
        public static string FieldViewerFileName = "RalnoVioFieldViewer.exe";

        // App main details
        public const string ApplicationName = "RalnoVio";
        public const string ApplicationNameLong = "DORVAVEL RalnoVio";
        public const string Logo = "RalnoVio";
        public const string ProjectFileExtension = ".ptpro";

        /// <summary>
        /// Each filter is pairs of display text and semicolon-separated patterns joined by '|', the
        /// format Windows Forms file dialogs expect; the first pair of the source filter lists
        /// every allowed extension at once.
        /// </summary>
        public const string FilterProjectFile = "RalnoVio Files (*.ptpro)|*.ptpro";
        public const string FilterSessionFile = "Session Files (*.ptses;*.ptpros)|*.ptses;*.ptpros";
        public const string FilterSourceFile = "Source Files (*.fnf;*.geo;*.inp;*.dat;*.bdf)|"
                                             + "*.fnf;*.geo;*.inp;*.dat;*.bdf|"
                                             + "Creo FNF Files (*.fnf)|*.fnf|SolidWorks GEO Files (*.geo)|*.geo|"
                                             + "Abaqus INP Files (*.inp)|*.inp|Nastran DAT Files (*.dat)|*.dat|"
                                             + "Nastran BDF Files (*.bdf)|*.bdf";
        /// <summary>
        /// Same choices as FilterSourceFile with one extra pair, so an existing project file can be
        /// picked too.
        /// </summary>
        public const string FilterNewProjectFile = "Source Files (*.fnf;*.geo;*.inp;*.dat;*.bdf)|"
                                                 + "*.fnf;*.geo;*.inp;*.dat;*.bdf|"
                                                 + "Creo FNF Files (*.fnf)|*.fnf|SolidWorks GEO Files (*.geo)|*.geo|"
                                                 + "Abaqus INP Files (*.inp)|*.inp|Nastran DAT Files (*.dat)|*.dat|"
                                                 + "Nastran BDF Files (*.bdf)|*.bdf|"
                                                 + "RalnoVio Files (*.ptpro)|*.ptpro";
        public const string FilterModelDesignFile = "Model Design (*.tpn;*.png)|*.tpn;*.png";
        public const string FilterModelSurfaceFile = "Model Surface (*.surface)|*.surface";
        public const string FilterModelExportFile = "Abaqus INP Files (*.inp)|*.inp";
        public const string FilterTutorialVideoFile = "Video Files (*.mp4)|*.mp4";
        public const string FilterXobjFile = "Xobj Zip Files (*.xobj.zip)|*.xobj.zip|Xobj Files (*.xobj)|*.xobj";

        public const string ModelExportFileDefaultExtension = ".inp";

        /// <summary>
        /// Each extension keeps its leading dot and the list ends with one more dot, so every entry
        /// followed by a dot, such as '.inp.', is a substring of it.
        /// </summary>
        public const string AllowedSourceFiles = ".fnf.geo.dat.inp.bdf."; 
         
        /// <summary>
        /// These checks lower-case the whole name before testing its ending, so 'PART.FNF' matches;
        /// a null name throws.
        /// </summary>
        public static bool SourceFileIsFNF(string filename)
        {
            return (filename.ToLower().EndsWith(".fnf"));
        }

        public static bool SourceFileIsGEO(string filename)
        {
            return (filename.ToLower().EndsWith(".geo"));
        }

        public static bool SourceFileIsINP(string filename)
        {
            // The INP test reuses the export default extension, so changing that constant also
            // changes which source files count as INP.
            return (filename.ToLower().EndsWith(Global.ModelExportFileDefaultExtension));
        }

        public static bool SourceFileIsDAT(string filename)
        {
            return (filename.ToLower().EndsWith(".dat"));
        }

        public static bool SourceFileIsBDF(string filename)
        {
            return (filename.ToLower().EndsWith(".bdf"));
        }
       
        // Dongle details
        public const string Glava = "DONGLE_ID";

        // App build & version
        public const string AcceptableProjectInputVersions = "|6.0|6.1|6.2|6.3";

        // field communication
        public const string ServiceAddressHead = "net.tcp://";
        public const string ServiceAddressFoot = "/VelbeZo/MainService";
        public const int ServiceMessageSize = 100000;

        // server data
        public const string InfoServerUri = @"http://www.vendor.example/apps/ptts/esstsx.aspx";
        public const string DorvavelHomeUri = @"http://www.vendor.example";
        public const string DorvavelDownloadUri = @"http://www.vendor.example/site/Software-Download.html";

        /// <summary>
        /// Must run before the derived path fields are read, since they hold empty strings until
        /// then. Program folders hang off the executable's folder, while configuration and the
        /// license file sit under the machine-wide common application data folder.
        /// </summary>
        public static void InitializeDirectories()
        {
            ApplicationExecutableFolder        = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            ApplicationHelperExecutableFolder  = Path.Combine(ApplicationExecutableFolder, "HApps");
            ApplicationToolDocFolder           = Path.Combine(ApplicationExecutableFolder, @"Help\Doc");
            ApplicationToolHelpFolder          = Path.Combine(ApplicationExecutableFolder, @"Help\Frm");
            ApplicationToolVideoFolder         = Path.Combine(ApplicationExecutableFolder, @"Help\Video");
            ApplicationConfigFolder            = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Dorvavel\RalnoVioX");
            ApplicationToolsConfigFolder       = Path.Combine(ApplicationConfigFolder, "Tools");
            ApplicationLicenseFile             = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Dorvavel\VelbeZo\Lic\caesslicense.clfx");
        }

        public static string CommandLineArgument    = string.Empty;
        public static string CommandLineInputFile   = string.Empty;
        public static bool StartupSuccessfulFlag    = false;

        // derived paths
        public static string ApplicationExecutableFolder        = string.Empty;        
        public static string ApplicationHelperExecutableFolder  = string.Empty;
        public static string ApplicationToolDocFolder           = string.Empty;
        public static string ApplicationToolHelpFolder          = string.Empty;
        public static string ApplicationToolVideoFolder         = string.Empty;
        public static string ApplicationConfigFolder            = string.Empty;
        public static string ApplicationToolsConfigFolder       = string.Empty;
        public static string ApplicationLicenseFile             = string.Empty;

        public static void GetIniAppVersionInfo()
        {
            // Fills appVersion and appBuild from the entry assembly's version; every version
            // member below depends on this call.
            AssemblyName appAssemblyName         = Assembly.GetEntryAssembly().GetName();
            string       appFullName             = appAssemblyName.FullName;
            string       appName                 = appAssemblyName.Name;
            System.Version    appAssemblyInfoVer = appAssemblyName.Version;

            appVersion = appAssemblyInfoVer.Major.ToString() + "." + appAssemblyInfoVer.Minor.ToString().Substring(0, 1);
            appBuild = appAssemblyInfoVer.Build.ToString("0000") + appAssemblyInfoVer.Revision.ToString("00");
        }

        static string appVersion;
        static string appBuild;

        public static string AppVersion { get { return appVersion; } }

        public static int AppVersionNumber()
        {
            return AppVersionNumber(appVersion);
        }

        public static int AppVersionNumber(string appverstr)
        {
            // Drops the dots and parses the rest: '6.1' becomes 61 and '6.0' becomes 60; a string
            // with non-digits throws FormatException.
            return Convert.ToInt32(appverstr.Replace(".", string.Empty));
        }

        /// <summary>
        /// With '6.1' and '000304' these give '6.1.000304' and '6.1   Build 000304'.
        /// </summary>
        public static string AppVersionBuild { get { return appVersion + "." + appBuild; } }
        public static string AppVersionDisplay { get { return appVersion + "   Build " + appBuild; } }

        public static long AppVersionID()
        {
            // Concatenates the dotless version and the build before parsing, e.g. '6.1' and
            // '000304' give 61000304.
            return Convert.ToInt64(appVersion.Replace(".", string.Empty) + appBuild);
        }

        public static string GetMajorVersion(string appver)
        {
            // Returns the text before the first dot, '6.1' giving '6'; with no dot, or a dot at
            // position zero, the whole string comes back.
            int dotIdx = appver.IndexOf(".");
            if (dotIdx > 0) { return appver.Substring(0, dotIdx); }
            return appver;
        }

        public static bool IsAcceptableProjectInputVersion(string appver)
        {
            // The running version is always accepted; otherwise the version is looked up as a
            // substring of the '|'-separated list, so '6.2' matches.
            if (appver == appVersion) { return true; }
            return AcceptableProjectInputVersions.Contains(appver);
        }

        public static bool IsOldProjectInputVersion(string appver)
        {
            // Compares dotless numbers, so with the running version '6.1' a project from '6.0' (60
            // < 61) is old and one from '6.3' is not.
            return (Global.AppVersionNumber() > Global.AppVersionNumber(appver));
        }
    }
}

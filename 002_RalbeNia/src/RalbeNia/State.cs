/*
 * Holds the manager's shared static state: fixed names, endpoint parts and limits, the loaded
 * license text with the user fields and license records parsed from it, the assembly name and
 * version, and file paths built from two base directories. SetDirectoryPaths must run before any
 * path property is read, because the properties combine the stored directories on each access. The
 * parsing methods overwrite the user fields and replace the record list in full on each call.
 */
namespace RalbeNia
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    public class State
    {
        public const string DorvavelSupportEmailAddress = "support@dorvavel.example";
        /// <summary>
        /// The minimum length, in characters, of the trimmed license text for the license to count
        /// as activated.
        /// </summary>
        private const int ActiveLicenseFileSizeLimit = 2702;
        public const string VelbeZoName = "VelbeZo";
        public const int VelbeZoDefaultPort = 55301;
        public const string ServiceAddressHead = "net.tcp://";
        public const string ServiceAddressFoot = "/VelbeZo/MainService";
        /// <summary>
        /// The largest message, in bytes, that the client binding accepts.
        /// </summary>
        public const int ServiceMessageSize = 100000;

        public static string AssemName;
        public static string AssemVersion;

        //navodila managerju glede licencnega streznika po prvi namestitvi
        public static bool StartupSuccessfulFlag = false;

        // vsebina datoteke s şifrantom v izvornem kodiranju
        public static string LicensePackString = string.Empty;

        // seznam licenčnih zapisov
        public static List<string> LicenseItemsRecords = new List<string>();

        // podatki o uporabniku
        public static string LicenseUserId = string.Empty;

        public static string LicenseUserName = string.Empty;

        public static string LicenseUserSurname = string.Empty;

        public static string LicenseUserEmail = string.Empty;

        public static string LicenseUserCompany = string.Empty;

        // je licenca kliČna ali ni
        public static bool HaveActivatedLicense()
        {
            // Length alone decides: text of 2701 characters counts as not activated, and 2702 or
            // more counts as activated.
            return LicensePackString.Length >= ActiveLicenseFileSizeLimit;
        }

        public static void PolniUporabnika(string userstr)
        {
            // Needs at least six '|' parts. Part 0 is ignored and parts 1 to 5, trimmed, fill id,
            // name, surname, email and company, so h|1|a|b|c|d sets the id to 1 and the company to
            // d. Fewer parts clear all five fields, and parts past index 5 are ignored.
            string[] dele = userstr.Split('|');

            if (dele.Length < 6)
            {
                //  loci razne lastnosti lic. uporabnika

                LicenseUserId = string.Empty;

                LicenseUserName = string.Empty;

                LicenseUserSurname = string.Empty;

                LicenseUserEmail = string.Empty;

                LicenseUserCompany = string.Empty;
            }
            else
            {
                //  loci razne lastnosti lic. uporabnika

                LicenseUserId = dele[1].Trim();

                LicenseUserName = dele[2].Trim();

                LicenseUserSurname = dele[3].Trim();

                LicenseUserEmail = dele[4].Trim();

                LicenseUserCompany = dele[5].Trim();
            }
        }

        public static void PolniLicence(string licstr)
        {
            // Text before the first '#' is dropped, so #A#B gives records A and B. Segments are
            // stored untrimmed, and an empty segment between two '#' becomes an empty record.
            LicenseItemsRecords.Clear();

            string[] dele = licstr.Split('#');

            for (int i = 1; i < dele.Length; i++)
            {
                LicenseItemsRecords.Add(dele[i]);
            }
        }

        public static string AppLogo = "DORVAVEL License Service Manager";

        internal static void GetApplicationInfo()
        {
            Assembly asem = System.Reflection.Assembly.GetExecutingAssembly();

            AssemblyName aname = asem.GetName();

            AssemName = aname.Name;

            var aver = aname.Version;

            AssemVersion = aver.Major.ToString() + "." + aver.Minor.ToString();
        }

        // directories

        private static string executableDirectory;

        private static string serviceWorkDirectory;

        private static string serviceLicDirectory;

        public static void SetDirectoryPaths(string appExePath)
        {
            executableDirectory = appExePath;

            // Service data lives under the all-users application data folder, with license files
            // in its Lic subfolder, no matter where the manager executable is.
            serviceWorkDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Dorvavel\VelbeZo");

            serviceLicDirectory = Path.Combine(serviceWorkDirectory, "Lic");
        }

        /// <summary>
        /// Before SetDirectoryPaths has run, the base directory is null and Path.Combine throws
        /// ArgumentNullException.
        /// </summary>
        public static string ManagerHelpFile
        {
            get
            {
                return Path.Combine(executableDirectory, "RalbeNiaHelp.html");
            }
        }

        public static string ManagerHowToFile
        {
            get
            {
                return Path.Combine(executableDirectory, "RalbeNiaHowTo.html");
            }
        }

        public static string ManagerLogFile
        {
            get
            {
                return Path.Combine(serviceWorkDirectory, "RalbeNia.log");
            }
        }

        public static string ServiceExeFile
        {
            get
            {
                return Path.Combine(executableDirectory, "VelbeZo.exe");
            }
        }

        public static string ServiceConfigFile
        {
            get
            {
                return Path.Combine(serviceWorkDirectory, "VelbeZo.config");
            }
        }

        public static string ServiceLogFile
        {
            get
            {
                return Path.Combine(serviceWorkDirectory, "VelbeZo.log");
            }
        }

        public static string ServiceActivityLogFile
        {
            get
            {
                return Path.Combine(serviceWorkDirectory, "VelbeZo.activity.log");
            }
        }

        public static string ServiceLicDirectory
        {
            get
            {
                return serviceLicDirectory;
            }
        }

        public static string ServiceLicFile
        {
            get
            {
                // The license file and its W companion share a name and directory and differ only
                // in extension. The creation and revocation helpers delete both together on
                // failure.
                return Path.Combine(serviceLicDirectory, "caesslicense.clfx");
            }
        }

        public static string ServiceLicWFile
        {
            get
            {
                return Path.Combine(serviceLicDirectory, "caesslicense.clfxw");
            }
        }
    }
}

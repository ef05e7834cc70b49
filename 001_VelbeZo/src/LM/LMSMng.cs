/*
 * Managed front end for the native license library. Each method turns .NET strings into
 * length-plus-string arguments, preallocates output buffers (64, 128 or 1024 characters) and trims
 * what comes back. Native errors are not thrown; callers must call AnyError afterwards, which
 * stores the last code and message in static fields. Mng does this after loading the license and
 * after each activation.
 */
using System.Text;
using System.Collections.Generic;


namespace VelbeZo.LM
{
    class LMSMng
    {
        /// <summary>
        /// Stays empty until NaloziPreveriLicenco runs. MainServiceMethods.LicenseOwner returns it
        /// directly.
        /// </summary>
        internal static string LicenseOwner = string.Empty;


        internal static int LastErrorCode = 0;
        internal static string LastErrorMessage = string.Empty;


        /// <summary>
        /// Asks the library for its current error state, caches it in LastErrorCode and
        /// LastErrorMessage, and reports whether the code is nonzero.
        /// </summary>
        public static bool AnyError()
        {
            StringBuilder errbuf = new StringBuilder(128);
            int errcode = 0;

            DorvavelLMSWrapp.CAESSLMS_ERR(ref errcode, errbuf);

            LastErrorCode = errcode;
            LastErrorMessage = errbuf.ToString().Trim();

            return (LastErrorCode != 0);
        }


        public static int ReqType()
        {
            int rqt = 0;

            DorvavelLMSWrapp.CAESSLMS_FLID(ref rqt);

            return rqt;
        }


        /// <summary>
        /// Loads the license file for the given machine name and stores the owner text. Success is
        /// not reported here, so the caller must check AnyError next.
        /// </summary>
        public static void NaloziPreveriLicenco(string mname, string fname)
        {
            int ml = mname.Length;
            int fl = fname.Length;

            StringBuilder owner = new StringBuilder(64);

            DorvavelLMSWrapp.CAESSLMS_LLF(ref ml, mname, ref fl, fname, owner);

            LicenseOwner = owner.ToString().Trim(); 

        }


        /// <summary>
        /// The out parameters are zeroed first because they are passed on as ref, which needs
        /// definitely assigned values. They then hold whatever the library wrote.
        /// </summary>
        public static string AktivirajTicket(string oldticket, out int appid, out int ticid, out int isnew)
        {
            appid = 0;
            ticid = 0;
            isnew = 0;
            int tl = oldticket.Length;
            StringBuilder newticket = new StringBuilder(1024);

            DorvavelLMSWrapp.CAESSLMS_ACTTIC(ref appid,ref ticid,ref isnew,ref tl, oldticket, newticket);

            return newticket.ToString().Trim();
        }

        public static void DeAktivirajTicket(string oldticket)
        {
            int tl = oldticket.Length;

            DorvavelLMSWrapp.CAESSLMS_DEATIC(ref tl, oldticket);
        }

        public static void DeAktivirajTicketId(int ticketid)
        {
            DorvavelLMSWrapp.CAESSLMS_DEATICID(ref ticketid);
        }

        public static void PisiSeznamAktivnih(string filename)
        {
            int fl = filename.Length;
            DorvavelLMSWrapp.CAESSLMS_WRSTA(ref fl, filename);
        }

        /// <summary>
        /// Builds one line per active entry from semicolon-separated descriptions, requested by
        /// index from 1 upward. The loop ends when the library returns an index of zero or below,
        /// or when a description has fewer than four fields. For example, "7;1;PC01;abc" becomes
        /// "7;RalnoVioCI;PC01;abc", or "7;RalnoVioCI;●●●●●●;abc" when hiding is requested.
        /// </summary>
        public static List<string> SestaviSeznamAktivnih(bool hidecomputers)
        {
            var seznam = new List<string>();

            StringBuilder itemdes = new StringBuilder(128);
            int n = 1;
            while(true)
            {
                int ii = n;
                // The same buffer is reused for each index, so it is cleared before every call.
                itemdes.Clear();
                DorvavelLMSWrapp.CAESSLMS_TICDES(ref ii, itemdes);
                if (ii <= 0) break;
                string it = itemdes.ToString();
                string[] printext = it.Split(';');
                if (printext.Length < 4) break;

                // Any application code other than "1" or "2" is shown as "x".
                string appname = "x";

                if (printext[1] == "1")
                    appname = "RalnoVioCI";
                else if (printext[1] == "2")
                    appname = "RalnoVio";

                if (hidecomputers)
                    seznam.Add(printext[0] + ";" + appname + ";●●●●●●;" + printext[3]);
                else
                    seznam.Add(printext[0] + ";" + appname + ";" + printext[2] + ";" + printext[3]);

                n++;
            }


            return seznam;
        }


    }
}

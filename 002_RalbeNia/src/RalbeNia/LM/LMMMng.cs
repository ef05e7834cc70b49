/*
 * Wraps each native entry point in a static method that takes plain .NET strings, passes
 * string.Length as the length argument, gives the output StringBuilder a fixed capacity and
 * returns the native text with leading and trailing whitespace trimmed. The methods are
 * independent and share no state. None of them inspects a result, and ZadnjaNapaka is the shown
 * way to read the library's last error code and message.
 */
using System;
using System.Text;

namespace RalbeNia.LM
{
    class LMMMng
    {

        /// <summary>
        ///  ZadnjaNapaka - isce zadnjo napako v knjiznici in jo vrne v obliki stringa ter celotine
        /// </summary>
        public static string ZadnjaNapaka(ref int errcode)
        {

            // 128 characters is the most message text the native side can store, and errcode goes
            // straight through by reference, so the caller's variable receives the code.
            StringBuilder strmsg = new StringBuilder(128);

            DorvavelLMMWrapp.CAESSLMM_ERR(ref errcode, strmsg);
            return strmsg.ToString().Trim();
        }



        public static void KreirajNoveLicDat(string machinename, string licfilename)
        {
            // A null argument throws NullReferenceException here, before any native call; an empty
            // string passes a length of 0.
            int stn1 = machinename.Length ;
            int stn2 = licfilename.Length;
            DorvavelLMMWrapp.CAESSLMM_KRELF(ref stn1, machinename,ref stn2, licfilename);
       
        }

        public static void RazveljaviLicDat(string machinename, string licfilename)
        {
            int stn1 = machinename.Length;
            int stn2 = licfilename.Length;
            DorvavelLMMWrapp.CAESSLMM_CLRLF(ref stn1, machinename, ref stn2, licfilename);
        }


        public static void AktivirajLicDat(string licfilename, string licpack)
        {
            int stn1 = licfilename.Length;
            int stn2 = licpack.Length;
            DorvavelLMMWrapp.CAESSLMM_UPDLF(ref stn1, licfilename,ref stn2, licpack);
        }

        public static string  PoberiServerMac(  )
        {
            // The output buffer holds 64 characters.
            StringBuilder strmsg = new StringBuilder(64);

            DorvavelLMMWrapp.CAESSLMM_MAC(strmsg);
            return strmsg.ToString().Trim();
        }

        public static string PoberiServerReqNum(  string licfilename)
        {
            int stn1 = licfilename.Length;
            StringBuilder strmsg = new StringBuilder(64);

            DorvavelLMMWrapp.CAESSLMM_RQN(ref stn1, licfilename, strmsg);
            return strmsg.ToString().Trim();
        }

        /// <summary>
        /// If checkconsistency is true, CAESSLMM_CHKSID runs, otherwise CAESSLMM_SID; both get the
        /// same length, file name and 512-character buffer.
        /// </summary>
        public static string PoberiServerID(bool checkconsistency, string licfilename)
        {
            int stn1 = licfilename.Length;
            StringBuilder strmsg = new StringBuilder(512);

            if (checkconsistency)
            {
                DorvavelLMMWrapp.CAESSLMM_CHKSID(ref stn1, licfilename, strmsg);
            }
            else
            {
                DorvavelLMMWrapp.CAESSLMM_SID(ref stn1, licfilename, strmsg);
            }
            
            return strmsg.ToString().Trim();
        }

        public static string PoberiUporabnika (string licpack)
        {
            int stn1 = licpack.Length;
            StringBuilder strmsg = new StringBuilder(512);

            DorvavelLMMWrapp.CAESSLMM_UPOR (ref stn1, licpack, strmsg);
            return strmsg.ToString().Trim();
        }

        public static string PoberiLicence (string licpack)
        {
            int stn1 = licpack.Length;
            // 1024 characters is the largest output buffer in this class; the other methods use
            // 64, 128 or 512.
            StringBuilder strmsg = new StringBuilder(1024);

            DorvavelLMMWrapp.CAESSLMM_LICD(ref stn1, licpack, strmsg);
            return strmsg.ToString().Trim();
        }



    }
}

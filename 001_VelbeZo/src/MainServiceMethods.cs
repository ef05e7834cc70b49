/*
 * Implements the WCF operations that Mng exposes on both net.tcp endpoints; ServiceHost creates
 * instances of this type. Every method forwards to a static member, and the Mng ones run under a
 * single lock, so calls from separate clients never reach the native library concurrently.
 */
using System;
using System.Collections.Generic;


namespace VelbeZo
{
    public class MainServiceMethods : MainServiceMethodsInterface
    {
        /// <summary>
        /// Combines the Major.Minor version set in Program.Main with the server's local time.
        /// </summary>
        public string IdentifyService()
        {
            return "VelbeZo Version " + Program.AppVersion + "  " + Cmn.DatumUra();
        }


        public string LicenseOwner()
        {
            return LM.LMSMng.LicenseOwner;
        }


        /// <summary>
        /// Returns the full list, including the computer field. ActiveTicketsListClient below masks
        /// that field when HideTokensList is 1.
        /// </summary>
        public List<string> ActiveTicketsListMng()
        {
            return Mng.ActiveTicketsListMng();
        }
        public int DeActivateTicketId(int itemid)
        {
            return Mng.DeActivateTicketId(itemid);
        }


        public List<string> ActiveTicketsListClient()
        {
            return Mng.ActiveTicketsListClient();
        }


        public string ActivateTicket(string userid, string ticket)
        {
            return Mng.ActivateTicket(userid, ticket);
        }


        public int DeActivateTicket(string userid, string ticket)
        {
            return Mng.DeActivateTicket(userid, ticket);
        }





    }


}

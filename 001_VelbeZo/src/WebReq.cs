/*
 * Fetches a web address and keeps only the trimmed text between the first "[[" and the next "]]".
 * The request uses the system default proxy and the current user's default credentials. Both entry
 * points clear AutoProxyUri and Odgovor and store the address in a shared field that
 * IzvediZahtevek reads. Overlapping calls on one instance would therefore overwrite each other's
 * address and results.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace VelbeZo
{
    internal class WebReq
    {
        internal string AutoProxyUri { get; private set; }
        internal string Odgovor { get; private set; }
        private string RequestAddress;

        const string BeginMarker = "[[";
        const string EndMarker = "]]";

        internal WebReq() { }

        internal void IzvediZahtevekSync (string reqdata)
        {
            AutoProxyUri = string.Empty;
            Odgovor = string.Empty;
            RequestAddress = reqdata;
            // The returned exception is discarded here, so a sync caller sees a failure only as an
            // empty Odgovor.
            IzvediZahtevek();
        }

        internal Task<Exception> IzvediZahtevekAsync(string reqdata)
        {
            AutoProxyUri = string.Empty;
            Odgovor = string.Empty;
            RequestAddress = reqdata;
            // The task does not run until Start queues it on the default scheduler. Its result is
            // the exception, or null on success.
            Task<Exception> res = new Task<Exception>(IzvediZahtevek);
            res.Start();
            return res;
        }

        /// <summary>
        /// A failure leaves Odgovor empty and is returned; null means the request succeeded.
        /// </summary>
        private Exception IzvediZahtevek()
        {
            try
            {
                WebRequest wr = WebRequest.Create(RequestAddress);

                IWebProxy defproxy = wr.Proxy;
                // When the proxy applies, its resolved URI is recorded and replaced by an explicit
                // proxy that does not bypass local addresses and carries the default credentials.
                if (defproxy != null && !defproxy.IsBypassed(wr.RequestUri))
                {
                    AutoProxyUri = defproxy.GetProxy(wr.RequestUri).ToString();
                    wr.UseDefaultCredentials = true;
                    wr.Proxy = new WebProxy(AutoProxyUri, false);
                    wr.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                    wr.Credentials = CredentialCache.DefaultCredentials;

                // The timeout is in milliseconds, so 30000 means 30 seconds for GetResponse.
                wr.Timeout = 30000;
                using (HttpWebResponse wrb = (HttpWebResponse)wr.GetResponse())
                using (Stream stream = wrb.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                {
                    string data = reader.ReadToEnd();
                    Odgovor = Izlusci(data);
                }
            }
            catch (Exception ex) { Odgovor = string.Empty; return ex; }
            return null;
        }

        private string Izlusci(string response)
        {
            int beg = response.IndexOf(BeginMarker);
            if (beg < 0) return string.Empty;

            // The search starts after "[[", so for "x[[ abc ]]y" beg is 1 and end is 8, len is
            // 8-1-2=5, and the substring " abc " trims to "abc".
            int end = response.IndexOf(EndMarker, beg + BeginMarker.Length);
            if (end < 0) return string.Empty;

            if (end < beg) return string.Empty;

            int len = end - beg - BeginMarker.Length;
            return response.Substring(beg + BeginMarker.Length, len).Trim();
        }
    }
}

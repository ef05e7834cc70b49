/*
 * Fetches the text at an address and keeps only what lies between the first "[[" and the first
 * "]]", trimmed. Both entry points clear the results, store the address in a field, then run
 * IzvediZahtevek. It sends the request through the applicable system proxy, pinned with default
 * credentials. On failure Odgovor stays empty. Overlapping calls on one instance share these
 * fields.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace TorsaNor.Sys
{
    public class WebReq
    {
        public string AutoProxyUri { get; private set; }
        public string Odgovor { get; private set; }

        private const string BeginMarker = "[[";
        private const string EndMarker = "]]";

        string RequestAddress;

        public WebReq()
        {

        }

        /// <summary>
        /// The exception returned by IzvediZahtevek is discarded here, so a failure shows only as
        /// an empty Odgovor.
        /// </summary>
        public void IzvediZahtevekSync(string reqdata)
        {
            AutoProxyUri = string.Empty;
            Odgovor = string.Empty;
            RequestAddress = reqdata;
            IzvediZahtevek();
        }

        public Task<Exception> IzvediZahtevekAsync(string reqdata)
        {
            AutoProxyUri = string.Empty;
            Odgovor = string.Empty;
            RequestAddress = reqdata;
            // The task is created unstarted and started explicitly. Its result is the caught
            // exception, or null on success.
            Task<Exception> task = new Task<Exception>(IzvediZahtevek);
            task.Start();
            return task;
        }

        Exception IzvediZahtevek()
        {
            try
            {
                WebRequest wr = WebRequest.Create(RequestAddress);

                var px = wr.Proxy;
                if (px != null && !px.IsBypassed(wr.RequestUri))
                {
                    // A system proxy that is bypassed for the target is not pinned, so AutoProxyUri
                    // only holds a real proxy address.
                    AutoProxyUri = px.GetProxy(wr.RequestUri).ToString();
                    wr.UseDefaultCredentials = true;
                    wr.Proxy = new WebProxy(AutoProxyUri, false);
                    wr.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    wr.Credentials = CredentialCache.DefaultCredentials;
                }

                // Milliseconds, so 30 seconds.
                wr.Timeout = 30000;

                using (HttpWebResponse response = (HttpWebResponse)wr.GetResponse())
                {
                    using (Stream dataStream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(dataStream))
                        {
                            string rp = reader.ReadToEnd();
                            Odgovor = Izlusci(rp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears any value set before the failure.
                Odgovor = string.Empty;
                return ex;
            }

            return null;
        }

        private string Izlusci(string response)
        {
            int i1 = response.IndexOf(BeginMarker);
            if (i1 < 0) { return string.Empty; }

            // Both searches start at the beginning. For "a]][[x]]", i2 is 1 and i1 is 3, so the
            // result is empty even though a later pair exists.
            int i2 = response.IndexOf(EndMarker);
            if (i2 < 0) { return string.Empty; }
            if (i2 < i1) { return string.Empty; }

            // For "ab[[ hi ]]", i1 is 2 and i2 is 8, so len is 8-2-2=4. That takes " hi ", which
            // trims to "hi".
            int len = i2 - i1 - BeginMarker.Length;

            return response.Substring(i1 + BeginMarker.Length, len).Trim();
        }
    }
}

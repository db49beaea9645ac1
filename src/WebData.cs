using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Reads web pages for the downloads and the projections. The request goes through the
    /// machine's proxy settings.
    /// </summary>
    class WebData
    {
        /// <summary>
        /// Returns the body of url decoded with the named encoding, or "" when the request fails
        /// or takes longer than timeout milliseconds. ShowErrorMessage shows the failure to the
        /// user.
        /// </summary>
        public static string GetWebDataString(string url, string encoding, bool ShowErrorMessage, int timeout)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                if (ShowErrorMessage) MessageBox.Show(ex.Message + "\r\n\r\n" + "Error reading " + url);
                return "";
            }
        }
    }
}

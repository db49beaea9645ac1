using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Posts a message to a Discord webhook as multipart/form-data.
    /// </summary>
    class DiscordWebhookSender
    {
        /// <summary>
        /// The text goes out as "content". The clipboard's image, when it gives a readable one, is
        /// added as a PNG file. A failed post is shown to the user.
        /// </summary>
        public static async Task SendImageToDiscord(string message, string url)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (MultipartFormDataContent form = new MultipartFormDataContent())
                {
                    form.Add(new StringContent(message), "content");
                    try
                    {
                        Image img = Clipboard.GetImage();
                        if (img != null)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                img.Save(ms, ImageFormat.Png);
                                ByteArrayContent png = new ByteArrayContent(ms.ToArray());
                                png.Headers.ContentType = new MediaTypeHeaderValue("image/png");
                                form.Add(png, "file", "chart.png");
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                        // Under Mono the clipboard cannot give back the chart's bitmap, which the
                        // copy has already disposed, so the text goes out alone.
                    }
                    HttpResponseMessage response = await client.PostAsync(url, form);
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n\r\n" + "Error sending to Discord");
            }
        }
    }
}

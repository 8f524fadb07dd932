using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace PhoenixSimpleLauncher {
    internal class Downloader {
        public static string downloadcdn { get; set; }
        // Local path -> path on the CDN.
        public static Dictionary<string, string> downloads { get; set; }
        public static int downloadCount { get; set; }

        // Downloads the files one after another without blocking the form, then starts the game.
        public static void downloader() {
            if (downloads == null || downloads.Count == 0) {
                GameHandler.GameStarter(Form1.Game);
                return;
            }
            KeyValuePair<string, string> download = downloads.First();
            downloads.Remove(download.Key);
            Directory.CreateDirectory(Path.GetDirectoryName(download.Key));
            Form1.mainform.metroLabel2.Text = "Downloading " + download.Value + " (" + (downloadCount - downloads.Count) + "/" + downloadCount + ")";
            Form1.mainform.metroProgressBar1.Value = 0;
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (sender, e) => Form1.mainform.metroProgressBar1.Value = e.ProgressPercentage;
            client.DownloadFileCompleted += (sender, e) => {
                client.Dispose();
                if (e.Error != null) {
                    MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }
                downloader();
            };
            client.DownloadFileAsync(new Uri(downloadcdn + download.Value), download.Key);
        }
    }
}

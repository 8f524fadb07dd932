/*
 * Adjusts the main form and shared settings for the chosen game: a title with the version, the
 * wallpaper, the download base URL held in Downloader.downloadcdn and the site stored in
 * Form1.website.
 */
using MetroFramework.Forms;
using PhoenixSimpleLauncher.Properties;
using System.Windows.Forms;

namespace PhoenixSimpleLauncher {
    internal class FormCreater {
        /// <summary>
        /// An unknown game name changes nothing. For "Heroes" with version "1.2" the base becomes
        /// .../client/TorviVik/1.2/. Form1_Load calls this before starting Downloader, so
        /// downloadcdn is already set when downloads begin.
        /// </summary>
        public static void updateFormForGame(string game, string version) {
            if (game == "Bfp4f") {
                Form1.mainform.Text = "Phoenix Play4Free v" + version;
                 Form1.mainform.pictureBox1.Image = PhoenixSimpleLauncher.Properties.Resources.p4fwallpaper;
                Downloader.downloadcdn = "https://cdn.game-updates.example/updater/versions/client/PhoenixP4F/" + version + "/";
                Form1.website = @"https://shooter-revival.example/";
            } else if (game == "Heroes") {
                Form1.mainform.Text = "Phoenix Heroes v" + version;
                 Form1.mainform.pictureBox1.Image = PhoenixSimpleLauncher.Properties.Resources.heroeswallpaper;
                Downloader.downloadcdn = "https://cdn.game-updates.example/updater/versions/client/TorviVik/" + version + "/";
                Form1.website = @"https://cartoon-battles.example/";
            } else if (game == "Ttl") {
                Form1.mainform.Text = "25 to Life v" + version;
                Form1.mainform.pictureBox1.Image = PhoenixSimpleLauncher.Properties.Resources.ttlwallpaper;
                Downloader.downloadcdn = "https://cdn.game-updates.example/updater/versions/client/25TL/" + version + "/";
                Form1.website = @"https://classic-arena.example/";
            }
        }
    }
}

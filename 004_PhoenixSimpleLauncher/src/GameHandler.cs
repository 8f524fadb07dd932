/*
 * Checks whether a game's master server accepts TCP connections and starts the installed game.
 * getServerStatus picks the host and port for each game, shows the result in the form's status
 * icon and asks whether to go on when the server is down. GameStarter takes a command-line
 * template and executable name from settings, ends any running copies and fills in the session
 * token and player name from Form1. It then starts Bfp4f or Heroes from the game folder, or opens
 * the TTLSettings dialog for Ttl. The static args and gameexe are overwritten on every call.
 */
using Newtonsoft.Json.Linq;
using WelteTix.Helpers;
using PhoenixSimpleLauncher.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;

namespace PhoenixSimpleLauncher {
    internal class GameHandler {

        public static string args { get; set; }
        public static string gameexe { get; set; }


        public static void GameStarter(string Game) {
            switch (Game) {
                case "Bfp4f":
                    args = Settings.Default.Bfp4fargs;
                    gameexe = "BFP4f.exe";
                    break;
                case "Heroes":
                    args = Settings.Default.Heroesargs;
                    gameexe = "BFHeroes.exe";
                    break;
                case "Ttl":
                    args = Settings.Default.Ttlargs;
                    gameexe = "TTL.exe";
                    break;
            }
           
            // Any running copy of the game is killed first, so only the instance started below
            // remains.
            Process[] process = Process.GetProcessesByName(gameexe.Replace(".exe",""));
            foreach (Process proc in process)
            {
                proc.Kill();
            }

            if (Game == "Bfp4f") {
                // The template's #SESSION# becomes the token written twice in a row, e.g. "ab"
                // gives "abab"; #PLAYER# becomes the soldier name.
                args = args.Replace("#SESSION#", Form1.userToken + Form1.userToken);
                args = args.Replace("#PLAYER#", Form1.soldiername);
                var startInfo = new ProcessStartInfo(Path.Combine(Filesystems.clientpath + @"/" + Game, gameexe)) {
                    Arguments = args,
                    WorkingDirectory = Filesystems.clientpath + @"/" + Game
                };
                // The executable path is passed to FileHelper.WriteUrl five times, so these calls
                // must stay ahead of Process.Start.
                FileHelper.WriteUrl(startInfo.FileName, "shooter-revival.example", 11950104, 25);
                FileHelper.WriteUrl(startInfo.FileName, "203.0.113.10", 12422812, 20);
                FileHelper.WriteUrl(startInfo.FileName, "203.0.113.10", 12422836, 20);
                FileHelper.WriteUrl(startInfo.FileName, "203.0.113.10", 12422864, 20);
                FileHelper.WriteUrl(startInfo.FileName, "203.0.113.10", 12422892, 20);
                Process.Start(startInfo);
                // If no process with that name is found right after starting, the whole method
                // runs again, killing and relaunching.
                if (Process.GetProcessesByName(gameexe.Replace(".exe", "")).Count() >= 1) {
                    Application.Exit();
                } else {
                    GameStarter("Bfp4f");
                }
            } else if (Game == "Heroes") {
                // Heroes fills only the session placeholder; a #PLAYER# in its template is left as
                // it is.
                args = args.Replace("#SESSION#", Form1.userToken + Form1.userToken);
                var startInfo = new ProcessStartInfo(Path.Combine(Filesystems.clientpath + @"/" + Game, gameexe)) {
                    Arguments = args,
                    WorkingDirectory = Filesystems.clientpath + @"/" + Game
                };
                Process.Start(startInfo);
                Application.Exit();
            }
            else if(Game == "Ttl")
            {
                // Ttl starts no process here; the main form is hidden while TTLSettings is shown
                // modally.
                Form1.mainform.Hide();
                TTLSettings settings = new TTLSettings();
                settings.ShowDialog();
            }
        }

        private static void GameProcess_Exited(object sender, EventArgs e) {
        }

        public static bool getServerStatus(string game) {
            var status = false;
            switch (game) {
                case "Bfp4f":
                    status = PingHost(Settings.Default.Bfp4fserver, 30000);
                    break;
                case "Heroes":
                    status = PingHost(Settings.Default.Heroesserver, 18270);
                    break;
                case "Ttl":
                    status = PingHost(Settings.Default.Ttlserver, 2525);
                    break;
            }

            // Returns false only when the server is unreachable and the user answers No; an
            // unknown game leaves status false and also takes this path.
            if (status) {
                Form1.mainform.pictureBox3.Image = PhoenixSimpleLauncher.Properties.Resources.connection_status_on_48px;
            } else {
                Form1.mainform.pictureBox3.Image = PhoenixSimpleLauncher.Properties.Resources.connection_status_off_48px;
                var dialogResult = MessageBox.Show("Looks like our master server is currently unavailable for this game. You still want to launch?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.No) {
                    Application.Exit();
                    return false;
                } else {
                }
            }
            return true;
        }

        public static bool PingHost(string hostUri, int portNumber)
        {
            try
            {
                using var client = new TcpClient();
                // Waits up to 1500 ms for the connection; a refused connection surfaces from Wait
                // as an AggregateException, which is caught below.
                if (!client.ConnectAsync(hostUri, portNumber).Wait(1500))
                {
                    return false;
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            catch (AggregateException)
            {
                return false;
            }
        }

    }
}

/*
 * Checks for a newer launcher, reads the phoenixgame URL passed on the command line, then brings
 * the chosen game's files up to date. Form1_Load drives the whole flow: it compares the local
 * version file with the server's and hands off to the updater when they differ. It then validates
 * game, token and soldier name from the URL, asks GameHandler about the server, and lets
 * FormCreater set the title, wallpaper and download base. Each listed file that is missing, or
 * whose stored value differs, is queued before the queue goes to Downloader. The static properties
 * carry the parsed URL values and the form instance to the other classes.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Linq;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace PhoenixSimpleLauncher
{
    public partial class Form1 : MetroForm
    {
        public static WebClient wclient = new WebClient();
        public static JArray serverjson;
        /// <summary>
        /// Maps each full local path to its relative server path; Add throws if the server list
        /// names the same path twice.
        /// </summary>
        public static Dictionary<string, string> fileNeedToDownload = new Dictionary<string, string>();
        public static string website { get; set; } 
        public static string Game { get; set; }
        public static string userToken { get; set; }
        public static string soldiername { get; set; }
        public static string GameVersion { get; set; } 
        public static Form1 mainform { get; set; }
        public Form1()
        {
            InitializeComponent();
            // Set before anything else because FormCreater and GameHandler reach this form's
            // controls through the static reference.
            mainform = this; 
            // Game folders live under PhoenixGames next to the executable; CreateDirectory does
            // nothing if the folder already exists.
            Filesystems.clientpath = Path.Combine(Application.StartupPath, "PhoenixGames");
            Directory.CreateDirectory(Filesystems.clientpath);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Element 0 is the launcher's own path, so a URL is present only when the array has at
            // least two elements.
            String[] args = Environment.GetCommandLineArgs();
            // The running launcher is itself in this list, so a count above 1 means another copy
            // is already open.
            Process[] listProcess = Process.GetProcessesByName("PhoenixSimpleLauncher");
            if (listProcess.Count() > 1)
            {
                MessageBox.Show("You cant use multiple launcher instances!","",MessageBoxButtons.OK,MessageBoxIcon.Error);
                Application.Exit();
            }
            else
            {
                using (WebClient client = new WebClient())
                {
                    // A network or JSON failure here is not caught and ends the Load handler with
                    // an exception.
                    var res = JObject.Parse(client.DownloadString("https://cdn.game-updates.example/updater/launcher/version.json"));
                    if (File.Exists(Application.StartupPath + @"\version.txt"))
                    {
                        var currentLauncherVersion = File.ReadAllText(Application.StartupPath + @"\version.txt");

                        // The comparison is exact text, so even a trailing newline in version.txt
                        // counts as a different version.
                        if (currentLauncherVersion != res["version"].ToString())
                        {
                            MessageBox.Show("New update required", res["version"].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The game URL is passed on to the updater when there is one, so the
                            // launch request is not dropped.
                            if (args.Length <= 1)
                            {
                                ExecuteAsAdmin(Application.StartupPath + @"\PhoenixUpdater.exe", "");
                            }
                            else
                            {
                                ExecuteAsAdmin(Application.StartupPath + @"\PhoenixUpdater.exe", args[1]);
                            }
                            Application.Exit();
                            return;
                        }
                    }
                    else
                    {
                        // A missing version.txt is handled exactly like an outdated one.
                        MessageBox.Show("New update required", res["version"].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (args.Length <= 1)
                        {
                            ExecuteAsAdmin(Application.StartupPath + @"\PhoenixUpdater.exe", "");
                        }
                        else
                        {
                            ExecuteAsAdmin(Application.StartupPath + @"\PhoenixUpdater.exe", args[1]);
                        }
                        Application.Exit();
                        return;
                    }
                }

                if (args.Length <= 1)
                {
                    MessageBox.Show("You have to run the launcher by using our website and press 'Play Now'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                    Application.Exit();
                    return;
                }
                string[] argslist = args[1].Replace("phoenixgame://startGame/", "").Split('&');
                if (argslist.Length < 3)
                {
                    MessageBox.Show("Oh ou, Something went wrong!");
                    Application.Exit();
                    return;
                }
                Game = argslist[0];
                userToken = argslist[1];
                soldiername = argslist[2];

                // Only Ttl may run with an empty token; GameHandler later puts the token and name
                // into the game's command line, so spaces, control characters or quotes would
                // split or break that line.
                if ((userToken == string.Empty && Game != "Ttl")
                    || !new[] { "Bfp4f", "Heroes", "Ttl" }.Contains(Game)
                    || !IsSingleArgumentValue(userToken)
                    || !IsSingleArgumentValue(soldiername))
                {
                    MessageBox.Show("Oh ou, Something went wrong!");
                    Application.Exit();
                }
                else
                {
                    //Get Server Status
                    if (!GameHandler.getServerStatus(Game))
                        return;
                    // Reached only if the server answered or the user chose to launch anyway; the
                    // version text ends up in both the title and the download base that
                    // FormCreater sets.
                    GameVersion = wclient.DownloadString("https://cdn.game-updates.example/updater/versions/client/" + Game + ".txt");
                    FormCreater.updateFormForGame(Game, GameVersion);
                    Directory.CreateDirectory(Filesystems.clientpath + @"/" + Game);
                    metroLabel2.Text = "Fetch file list from server";
                    // Each entry is an array whose first item is a path relative to the game
                    // folder and whose second item is compared with the value getClientFiles holds
                    // for that path.
                    var json = JArray.Parse(wclient.DownloadString("https://cdn.game-updates.example/updater/client-files-" + Game + ".json"));
                    Dictionary<string, string> clientFiles = Filesystems.getClientFiles();

                    for (int i = 0; i < json.Count; i++)
                    {
                        // The relative path is appended directly after the game name, so entries
                        // are expected to start with a separator, e.g. "/bin/a.dll" gives
                        // PhoenixGames/Bfp4f/bin/a.dll.
                        string localFile = Filesystems.clientpath + @"/" + Game + json[i][0].ToString();
                        if (System.IO.File.Exists(localFile))
                        {
                            string data = "";
                            // On a miss TryGetValue leaves data null, which never equals the
                            // server value, so an existing file with no stored value is fetched
                            // again.
                            clientFiles.TryGetValue(json[i][0].ToString(), out data);
                            if (json[i][1].ToString() != data)
                            {
                                fileNeedToDownload.Add(localFile, json[i][0].ToString());
                            }
                            else
                            {
                                //Filelist geting checked. File is Same dont need to redownload!"
                            }
                        }
                        else
                        {
                            fileNeedToDownload.Add(localFile, json[i][0].ToString());
                        }
                    }

                    if (fileNeedToDownload != null)
                    {
                        if(fileNeedToDownload.Count >= 1)
                        {
                            // Answering No closes the launcher without downloading anything.
                            DialogResult result = MessageBox.Show("Downloading " + fileNeedToDownload.Count.ToString() + " file(s). Do you want to continue?",$"Version: {GameVersion}",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if(result == DialogResult.No)
                            {
                                Application.Exit();
                                return;
                            }
                            else
                            {
                                // Downloader reads the count and the queue from these statics, so
                                // both must be assigned before downloader() is called.
                                Downloader.downloadCount = fileNeedToDownload.Count;
                                Downloader.downloads = fileNeedToDownload;
                                Downloader.downloader();

                            }
                        }
                        else
                        {
                            // With an empty queue Downloader is still started, but downloads and
                            // downloadCount are not assigned on this path.
                            Downloader.downloader();
                        }
                    }
                    else
                    {
                        //No need to update files.
                    }

                }
            }
        }

        /// <summary>
        /// Returns true for an empty string because All holds when there are no characters; this
        /// lets the empty Ttl token through.
        /// </summary>
        private static bool IsSingleArgumentValue(string value)
        {
            return value.All(c => !char.IsWhiteSpace(c) && !char.IsControl(c) && c != '"');
        }

        /// <summary>
        /// The runas verb requests elevation and only takes effect with UseShellExecute on; if the
        /// user declines the prompt, Process.Start throws.
        /// </summary>
        public void ExecuteAsAdmin(string fileName, string args = "")
        {
            Process proc = new Process();
            proc.StartInfo.FileName = fileName;
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.Verb = "runas";
            proc.StartInfo.Arguments = args;
            proc.Start();
        }
    }
}

/*
 * Updates a launcher in the working folder and then restarts it. It stops any running launcher
 * processes, reads a JSON list of file names from the update server, and keeps only names that
 * resolve inside the working folder. It then downloads files one at a time: each completed
 * download starts the next, tracked by counters shared through Main's local closures. Once the
 * counter passes the list size, it starts the launcher and exits. Main blocks on a console read so
 * the process stays alive while the asynchronous downloads run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace PhoenixUpdater
{
    internal class Program
    {
        public static WebClient wc = new WebClient();
        public static string file;

        /// <summary>
        /// Resolves the name against the current directory and requires the result to lie strictly
        /// below it. A name like "..\x" resolves outside and is rejected, and "." resolves to the
        /// folder itself and fails the length check.
        /// </summary>
        private static bool IsInsideWorkingFolder(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            // The appended separator stops a sibling such as "C:\AppOld" from matching the base
            // "C:\App".
            string baseDir = Path.GetFullPath(Environment.CurrentDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Environment.CurrentDirectory + "\\" + name);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        private static void Main()
        {
            int needToDownload = 0;
            // Starts at 1 and is compared with needToDownload on each completion. With two listed
            // files, the first two completions start another download and the third launches the
            // launcher.
            int downloadCount = 1;
            // Index 0 is the executable path, so args[1] is the first real argument, which is
            // forwarded to the launcher.
            string[] args = Environment.GetCommandLineArgs();
            Thread.Sleep(2000);
            List<string> files = new List<string>();
            {
                foreach (Process d in Process.GetProcessesByName("PhoenixSimpleLauncher")) d.Kill();
            }
            {
                var versionInfo = JObject.Parse(wc.DownloadString("https://cdn.launcher-updates.example/updater/launcher/version.json"));
                foreach (var f in versionInfo["files"])
                {
                    string filex = (string)f;
                    if (!IsInsideWorkingFolder(filex))
                    {
                        Console.WriteLine("Skipping invalid file name: " + filex);
                        continue;
                    }
                    files.Add(filex);
                }
                needToDownload = files.Count;
            }

            void DownloadAsync()
            {

                using (WebClient wc = new WebClient())
                {
                    wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                    wc.DownloadFileCompleted += Completed;
                    wc.DownloadFileAsync(
                        new Uri("https://cdn.launcher-updates.example/updater/launcher/Release/" + files[0]),
                        Environment.CurrentDirectory + "\\" + files[0]);

                    void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
                    {
                        // Blanks the current console line up to the cursor before rewriting the
                        // percentage.
                        Console.Write($"\r{"".PadLeft(Console.CursorLeft, ' ')}");
                        Console.Write($"\r{e.ProgressPercentage}% ");
                    }

                    void Completed(object sender, AsyncCompletedEventArgs e)
                    {
                        // After a failed download no further download starts, and the process
                        // waits at the console read.
                        if (e.Error != null)
                        {
                            Console.WriteLine("Download failed: " + e.Error.Message);
                            return;
                        }
                        if (downloadCount <= needToDownload)
                        {
                            DownloadAsync();

                            Console.WriteLine(files[0]);
                            downloadCount++;
                            files.Remove(files[0]);
                        }

                        else
                        {
                            Console.WriteLine("Finished");
                            if (args.Length > 1)
                            {
                                Console.WriteLine("Launching...");
                                Thread.Sleep(1000);
                                Process.Start(Environment.CurrentDirectory + "\\PhoenixSimpleLauncher.exe", args[1]);

                            }
                            else
                            {
                                Console.WriteLine("Launching...");
                                Thread.Sleep(1000);
                                Process.Start(Environment.CurrentDirectory + "\\PhoenixSimpleLauncher.exe");
                            }
                            Environment.Exit(0);
                        }
                    }
                }
            }
            DownloadAsync();
            // Keeps Main from returning while downloads run. Environment.Exit in the completion
            // handler ends the process.
            Console.ReadLine();
        }
    }
}

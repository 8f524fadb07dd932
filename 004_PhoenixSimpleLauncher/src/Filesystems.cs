using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace PhoenixSimpleLauncher {
    internal class Filesystems {
        public static string clientpath { get; set; }

        // Each file under clientpath/<Game>, keyed as the CDN's list names it ("/" then forward
        // slashes), with its MD5 in lowercase hex.
        public static Dictionary<string, string> getClientFiles() {
            string gamepath = clientpath + @"/" + Form1.Game;
            Dictionary<string, string> files = new Dictionary<string, string>();
            using (MD5 md5 = MD5.Create()) {
                foreach (string file in Directory.GetFiles(gamepath, "*", SearchOption.AllDirectories)) {
                    using (FileStream stream = File.OpenRead(file)) {
                        string hash = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                        files.Add(file.Substring(gamepath.Length).Replace('\\', '/'), hash);
                    }
                }
            }
            return files;
        }
    }
}

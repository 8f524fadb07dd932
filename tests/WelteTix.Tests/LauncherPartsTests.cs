/*
 * Tests two launcher helpers against throwaway temp folders: writing an address string into a
 * fixed byte range of an executable, and hashing every file under the game's client folder into a
 * map from relative path to MD5. The second test sets the static Filesystems.clientpath and
 * Form1.Game before calling getClientFiles, since that call reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PhoenixSimpleLauncher;
using WelteTix.Helpers;
using Xunit;

namespace WelteTix.Tests
{
    public class LauncherPartsTests
    {
        /// <summary>
        /// Each call makes a new uniquely named folder under the system temp path, so tests never
        /// share files; nothing removes the folder afterwards.
        /// </summary>
        static string ScratchFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "weltetix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void WriteUrlFillsTheSlotAndPadsItWithZeros()
        {
            var file = Path.Combine(ScratchFolder(), "BFP4f.exe");
            File.WriteAllBytes(file, Enumerable.Repeat((byte)0xAA, 64).ToArray());

            FileHelper.WriteUrl(file, "127.0.0.1", 10, 20);

            var bytes = File.ReadAllBytes(file);
            Assert.Equal(64, bytes.Length);
            Assert.Equal("127.0.0.1", Encoding.ASCII.GetString(bytes, 10, 9));
            Assert.All(bytes.Skip(19).Take(11), b => Assert.Equal(0, b));
            Assert.All(bytes.Take(10).Concat(bytes.Skip(30)), b => Assert.Equal(0xAA, b));
        }

        [Fact]
        public void GetClientFilesKeysNestedFilesAsTheCdnListDoes()
        {
            // These are static fields, so they are shared with anything else in the process.
            Filesystems.clientpath = Path.Combine(ScratchFolder(), "PhoenixGames");
            Form1.Game = "Heroes";
            Directory.CreateDirectory(Filesystems.clientpath + "/Heroes/Data/Maps");
            File.WriteAllText(Filesystems.clientpath + "/Heroes/BFHeroes.exe", "game");
            File.WriteAllText(Filesystems.clientpath + "/Heroes/Data/Maps/map.txt", "map");

            var files = Filesystems.getClientFiles();

            // Keys are relative to the game folder, with a leading slash and forward slashes;
            // values are lowercase hex MD5 of the file contents.
            Assert.Equal(new Dictionary<string, string>
            {
                ["/BFHeroes.exe"] = "c8d46d341bea4fd5bff866a65ff8aea9", // md5("game")
                ["/Data/Maps/map.txt"] = "1d78dc8ed51214e518b5114fe24490ae" // md5("map")
            }, files);
        }
    }
}

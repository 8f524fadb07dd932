using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace WelteTix.Tests
{
    /// <summary>
    /// Runs the built launcher and updater under Mono in a scratch copy of the launcher's output
    /// folder, against the stand-ins of stubs/ (started by stubs/cdn/start.sh), on the display of
    /// xvfb-run; dialogs are answered with xdotool.
    /// </summary>
    public class LauncherEndToEndTests : IDisposable
    {
        static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        readonly string folder = Path.Combine(Path.GetTempPath(), "phoenix-" + Guid.NewGuid().ToString("N"));

        public LauncherEndToEndTests()
        {
            var configuration = Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')));
            var output = Path.Combine(Root, "004_PhoenixSimpleLauncher", "bin", configuration, "net48");
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(output))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            Run("bash", $"\"{Root}/stubs/cdn/start.sh\" \"{folder}\"");
            File.WriteAllText(Path.Combine(folder, "version.txt"), "1.0.0");
        }

        public void Dispose()
        {
            foreach (var name in new[] { "PhoenixSimpleLauncher", "PhoenixUpdater", "BFP4f", "BFHeroes", "TTL" })
                foreach (var process in Process.GetProcessesByName(name))
                    process.Kill();
        }

        [Fact]
        public void MissingVersionTxtStartsTheUpdaterWhichStartsTheLauncherAgain()
        {
            File.Delete(Path.Combine(folder, "version.txt"));
            var launcher = StartLauncher("phoenixgame://startGame/Bfp4f&tok&sol");

            Press(WaitForWindow(@"1\.0\.0"), "Return");
            Assert.True(launcher.WaitForExit(30000));
            Press(WaitForWindow(@"Version: 1\.0\.1542"), "Return");

            Assert.Equal(new[] { "+sessionId", "toktok", "+soldierName", "sol" }, GameArguments("Bfp4f"));
            Assert.Equal("1.0.0", File.ReadAllText(Path.Combine(folder, "version.txt")));
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "outside.txt")));
        }

        [Fact]
        public void AFailedUpdaterDownloadDoesNotStartTheLauncherAgain()
        {
            File.Delete(Path.Combine(folder, "version.txt"));
            File.Delete("/tmp/phoenix-cdn/www/updater/launcher/Release/version.txt");
            var launcher = StartLauncher("phoenixgame://startGame/Bfp4f&tok&sol");

            Press(WaitForWindow(@"1\.0\.0"), "Return");
            Assert.True(launcher.WaitForExit(30000));
            Thread.Sleep(15000);

            Assert.Empty(Run("xdotool", "search --onlyvisible --name \"^1\\.0\\.0$\""));
        }

        [Fact]
        public void AFailedGameFileDownloadDoesNotStartTheGame()
        {
            File.Delete("/tmp/phoenix-cdn/www/updater/versions/client/TorviVik/1.2.0/Data/version.txt");
            var launcher = StartLauncher("phoenixgame://startGame/Heroes&tok&sol");

            Press(WaitForWindow(@"Version: 1\.2\.0"), "Return");
            Press(WaitForWindow("Error"), "Return");

            Assert.True(launcher.WaitForExit(30000));
            Assert.False(File.Exists(Path.Combine(folder, "PhoenixGames", "Heroes", "stub-game.txt")));
        }

        [Fact]
        public void Bfp4fDownloadsTheChangedFileThenStartsTheGameWithItsAddresses()
        {
            var data = Path.Combine(folder, "PhoenixGames", "Bfp4f", "Data", "version.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(data));
            File.WriteAllText(data, "stale");
            var launcher = StartLauncher("phoenixgame://startGame/Bfp4f&tok&sol");

            var question = WaitForWindow(@"Version: 1\.0\.1542");
            Assert.NotEmpty(Run("xdotool", "search --name \"^Phoenix Play4Free v1\\.0\\.1542$\""));
            Press(question, "Return");

            Assert.True(launcher.WaitForExit(30000));
            Assert.Equal(new[] { "+sessionId", "toktok", "+soldierName", "sol" }, GameArguments("Bfp4f"));
            Assert.Equal(Path.Combine(folder, "PhoenixGames", "Bfp4f"), File.ReadAllLines(Path.Combine(folder, "PhoenixGames", "Bfp4f", "stub-game.txt"))[0]);
            Assert.Equal("Bfp4f 1.0.1542", File.ReadAllText(data));
            var exe = File.ReadAllBytes(Path.Combine(folder, "PhoenixGames", "Bfp4f", "BFP4f.exe"));
            Assert.Equal("shooter-revival.example\0\0", Encoding.ASCII.GetString(exe, 11950104, 25));
            foreach (var offset in new[] { 12422812, 12422836, 12422864, 12422892 })
                Assert.Equal("203.0.113.10\0\0\0\0\0\0\0\0", Encoding.ASCII.GetString(exe, offset, 20));
        }

        [Fact]
        public void HeroesAndTtlStartTheirGames()
        {
            var heroes = StartLauncher("phoenixgame://startGame/Heroes&tok&sol");
            Press(WaitForWindow(@"Version: 1\.2\.0"), "Return");
            Assert.True(heroes.WaitForExit(30000));
            Assert.Equal(new[] { "+sessionId", "toktok" }, GameArguments("Heroes"));

            var ttl = StartLauncher("phoenixgame://startGame/Ttl&&sol");
            Press(WaitForWindow(@"Version: 1\.0\.5"), "Return");
            Press(WaitForWindow("25 to Life settings"), "Tab space");
            Assert.True(ttl.WaitForExit(30000));
            Assert.Equal(new[] { "-windowed" }, GameArguments("Ttl"));
        }

        [Fact]
        public void MissingOrMalformedLinksAreRefused()
        {
            var cases = new Dictionary<string, string>
            {
                [""] = "Error",
                ["\"phoenixgame://startGame/Bf2&tok&sol\""] = "",
                ["\"phoenixgame://startGame/Heroes&&sol\""] = "",
                ["\"phoenixgame://startGame/Bfp4f&to ken&sol\""] = "",
                ["\"phoenixgame://startGame/Bfp4f&tok&so\\\"l\""] = ""
            };
            foreach (var link in cases)
            {
                var launcher = StartLauncherWith(link.Key);
                Press(WaitForWindow(link.Value), "Return");
                Assert.True(launcher.WaitForExit(30000));
            }
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "PhoenixGames"), "stub-game.txt", SearchOption.AllDirectories));
        }

        [Fact]
        public void ASecondLauncherIsRefused()
        {
            File.Delete(Path.Combine(folder, "version.txt"));
            File.Copy("/tmp/phoenix-cdn/game", Path.Combine(folder, "PhoenixSimpleLauncher"));
            Process.Start(new ProcessStartInfo(Path.Combine(folder, "PhoenixSimpleLauncher")) { UseShellExecute = false, WorkingDirectory = folder });
            var launcher = StartLauncher("phoenixgame://startGame/Bfp4f&tok&sol");

            Press(WaitForWindow(""), "Return");

            Assert.True(launcher.WaitForExit(30000));
            Assert.False(File.Exists(Path.Combine(folder, "version.txt")));
        }

        [Fact]
        public void AnUnreachableMasterServerIsAskedAbout()
        {
            var config = Path.Combine(folder, "PhoenixSimpleLauncher.exe.config");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(\"Heroesserver\"[^>]*>\\s*<value>)[^<]*", "${1}127.0.0.2"));
            var launcher = StartLauncher("phoenixgame://startGame/Heroes&tok&sol");

            Press(WaitForWindow("Error"), "Tab space");

            Assert.True(launcher.WaitForExit(30000));
            Assert.False(File.Exists(Path.Combine(folder, "PhoenixGames", "Heroes", "stub-game.txt")));
        }

        [Fact]
        public void StartingRegistersThePhoenixgameProtocol()
        {
            Registry.ClassesRoot.DeleteSubKeyTree("phoenixgame", false);
            var launcher = StartLauncherWith("");
            Press(WaitForWindow("Error"), "Return");
            Assert.True(launcher.WaitForExit(30000));

            using (var command = Registry.ClassesRoot.OpenSubKey(@"phoenixgame\shell\open\command"))
                Assert.Equal(Path.Combine(folder, "PhoenixSimpleLauncher.exe") + " %1", command.GetValue(""));
        }

        Process StartLauncher(string link) => StartLauncherWith("\"" + link + "\"");

        Process StartLauncherWith(string arguments)
        {
            var info = new ProcessStartInfo("mono", "PhoenixSimpleLauncher.exe " + arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                // The updater waits on its standard input, which it inherits through the launcher.
                RedirectStandardInput = true
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_PATH"] = folder;
            return Process.Start(info);
        }

        string[] GameArguments(string game)
        {
            var file = Path.Combine(folder, "PhoenixGames", game, "stub-game.txt");
            for (int i = 0; i < 240 && !File.Exists(file); i++)
                Thread.Sleep(250);
            Thread.Sleep(250);
            return File.ReadAllLines(file).Skip(1).ToArray();
        }

        static string WaitForWindow(string title)
        {
            var root = Regex.Match(Run("xwininfo", "-root"), "Window id: (0x[0-9a-f]+)").Groups[1].Value;
            for (int i = 0; i < 240; i++)
            {
                var windows = Run("xdotool", $"search --maxdepth 1 --onlyvisible --name \"^{title}$\"")
                    .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(id => long.Parse(id) != Convert.ToInt64(root, 16));
                if (windows.Any())
                    return windows.Last();
                Thread.Sleep(250);
            }
            throw new Exception("No window named \"" + title + "\" appeared; open: " + Run("bash", "-c \"for w in $(xdotool search --maxdepth 1 --onlyvisible --name .); do xdotool getwindowname $w; done; ps -eo pid,stat,args | grep -v grep | grep -E 'Phoenix|BF|TTL'\""));
        }

        static void Press(string window, string keys) => Run("xdotool", $"windowfocus --sync {window} key --delay 100 {keys}");

        static string Run(string program, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        static string FindRoot(string path) => File.Exists(Path.Combine(path, "WelteTix.slnx")) ? path : FindRoot(Path.GetDirectoryName(path.TrimEnd('/')));
    }
}

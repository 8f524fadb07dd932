using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using WelteTix.Discord;
using WelteTix.Enums;
using Xunit;

namespace WelteTix.Tests
{
    public class DiscordTests
    {
        [Fact]
        public void DiscordClientShowsItsPresenceThroughTheStandIn()
        {
            var lines = new BlockingCollection<string>();
            var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            var standIn = Process.Start(new ProcessStartInfo("python3", $"\"{root}/stubs/discord/discord-ipc.py\"") { UseShellExecute = false, RedirectStandardOutput = true });
            standIn.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
            standIn.BeginOutputReadLine();
            // The launcher's connection, which SwitchGame closes, may or may not have reached the
            // stand-in by then; its close line is skipped.
            string Next()
            {
                string line;
                do
                {
                    if (!lines.TryTake(out line, 20000))
                        return "nothing";
                } while (line.StartsWith("YOUR_DISCORD_APP_ID_LAUNCHER ") || line == "? closed");
                return line;
            }
            try
            {
                Assert.StartsWith("listening on", Next());
                var client = new DiscordClient();
                client.Start();
                client.SwitchGame(GameType.PoF);
                Assert.Equal("YOUR_DISCORD_APP_ID_POF {\"assets\": {\"large_image\": \"p4f-big\"}, \"details\": \"In launcher\", \"state\": \"weltetix.net\", \"status_display_type\": 0, \"type\": 0}", Next());

                client.SetUpdateStatus("60", GameType.BF1942);
                client.SetUpdateStatus("50", GameType.PoF);
                Assert.Contains("\"state\": \"Updating 50% complete\"", Next());

                client.SwitchGame(GameType.BF1942);
                // The old connection closes on the library's own thread, before or after the new
                // client's first presence arrives.
                var switched = new[] { Next(), Next() };
                Assert.Contains("YOUR_DISCORD_APP_ID_POF closed", switched);
                Assert.Contains(switched, line => line.Contains("\"large_image\": \"img1_hero_bullseye\""));
                client.UpdateGameStatus("Hero", "Royal", "Gunner", "10", "Server 1", "3", "8", "map");
                var status = Next();
                Assert.Contains("\"large_image\": \"map\"", status);
                Assert.Contains("\"party\": {\"id\": \"Server 1\", \"privacy\": 0, \"size\": [3, 8]}", status);
                Assert.Contains("\"state\": \"Playing on Server 1\"", status);

                client.Dispose();
                Assert.Equal("YOUR_DISCORD_APP_ID_BF1942 closed", Next());
            }
            finally
            {
                standIn.Kill();
            }
        }
    }
}

using System;
using System.IO;
using System.Text.RegularExpressions;
using ProtoBuf;
using WelteTix.Data;
using WelteTix.Enums;
using Xunit;

namespace WelteTix.Tests
{
    public class DataTests
    {
        [Fact]
        public void GenerateGivesTheSameGroupedSha1OfThisMachine()
        {
            var id = ComputerIdentifier.Generate();

            Assert.Matches(new Regex("^([0-9A-F]{4}-){9}[0-9A-F]{4}$"), id);
            Assert.Equal(id, ComputerIdentifier.Generate());
            Assert.Equal(id, ComputerIdentifier.LastID);
        }

        [Fact]
        public void SettingsGiveDefaultsAndReadBackWrittenValues()
        {
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            Assert.StartsWith(Path.GetTempPath(), documents);
            var settingsXml = Path.Combine(documents, "WelteTix", "Phoenix Launcher", "settings.xml");
            File.Delete(settingsXml);

            Assert.True(Settings.AskUpdate);
            Assert.Equal(GameType.PhoenixHeroes, Settings.LastSelectedGame);

            Settings.AskUpdate = false;
            Settings.AutoLoginUser = "soldier";
            Settings.LastSelectedGame = GameType.BFHS;
            Assert.False(Settings.AskUpdate);
            Assert.Equal("soldier", Settings.AutoLoginUser);
            Assert.Equal(GameType.BFHS, Settings.LastSelectedGame);
            Assert.True(File.Exists(settingsXml));
        }

        [Fact]
        public void GamePathFallsBackAndGameVersionIsReadFromVersionTxt()
        {
            var games = Path.Combine(Path.GetTempPath(), "weltetix-games-" + Guid.NewGuid().ToString("N"));
            Settings.GamePath = games;
            Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "Phoenix Games"), Settings.GamePath);

            Directory.CreateDirectory(Path.Combine(games, "PoF"));
            Directory.CreateDirectory(Path.Combine(games, "RI"));
            File.WriteAllText(Path.Combine(games, "PoF", "version.txt"), "1.2.3");
            File.WriteAllText(Path.Combine(games, "RI", "version.txt"), "not a version");

            Assert.Equal(games, Settings.GamePath);
            Assert.Equal(new Version(1, 2, 3), Settings.GetGameVersion("PoF"));
            Assert.Null(Settings.GetGameVersion("RI"));
            Assert.Null(Settings.GetGameVersion("BF2"));
        }

        [Fact]
        public void ServerSettingsRoundTripThroughProtobuf()
        {
            var settings = new ServerSettings
            {
                ServerName = "Karkand", soldierName = "Hero", eaAccountName = "account", eaAccountPassword = "secret",
                MagmaToken = "token", Ranked = true, Signature = "signed"
            };
            var stream = new MemoryStream();
            Serializer.Serialize(stream, settings);
            stream.Position = 0;

            var copy = Serializer.Deserialize<ServerSettings>(stream);

            Assert.Equal(
                new object[] { "Karkand", "Hero", "account", "secret", "token", true, "signed" },
                new object[] { copy.ServerName, copy.soldierName, copy.eaAccountName, copy.eaAccountPassword, copy.MagmaToken, copy.Ranked, copy.Signature });
        }
    }
}

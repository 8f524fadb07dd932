using System;
using System.IO;
using System.Threading;
using ProtoBuf;
using WelteTix.Data;
using WelteTix.Discord;
using WelteTix.Enums;
using WelteTix.Services;

namespace WelteTixExample
{
    // A caller of the three WelteTix libraries. Start the Discord stand-in first (see README).
    internal class Program
    {
        class PrintingEventManager : IEventManager
        {
            public void RegisterEventHandler(EventTypes eventId, IEventHandler handler) { }
            public void UnregisterEventHandler(EventTypes eventId, IEventHandler handler) { }
            public void TriggerEvent(EventTypes eventId, uint methodId, string data) => Console.WriteLine($"Event: {eventId} {methodId} {data}");
        }

        class ExampleGame : Game
        {
            public ExampleGame(IEventManager eventManager) : base(null, eventManager) { }
            public override GameType GameType => GameType.PoF;
            public override string Name => "Example game";
        }

        private static void Main()
        {
            Console.WriteLine("Computer id: " + ComputerIdentifier.Generate());

            Settings.AutoLoginUser = "example-soldier";
            Console.WriteLine("AutoLoginUser: " + Settings.AutoLoginUser);

            var stream = new MemoryStream();
            Serializer.Serialize(stream, new ServerSettings { ServerName = "Example server", Ranked = true });
            stream.Position = 0;
            Console.WriteLine("Server: " + Serializer.Deserialize<ServerSettings>(stream).ServerName);

            ProviderService.GetInstance().RegisterServiceProvider(typeof(IEventManager), new PrintingEventManager());
            var game = new ExampleGame(ProviderService.GetInstance().GetService<IEventManager>()) { GameId = "example-1" };
            game.Start();
            game.Stop();

            using (var discord = new DiscordClient())
            {
                discord.Start();
                discord.SwitchGame(GameType.PoF);
                discord.SetUpdateStatus("42", GameType.PoF);
                Thread.Sleep(2000);
            }
        }
    }
}

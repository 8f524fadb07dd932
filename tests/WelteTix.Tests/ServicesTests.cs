using System;
using System.Collections.Generic;
using System.Threading;
using WelteTix.Enums;
using WelteTix.Services;
using Xunit;

namespace WelteTix.Tests
{
    public class ServicesTests
    {
        class FallbackProvider : IServiceProvider
        {
            public object GetService(Type serviceType) => serviceType == typeof(string) ? "fallback" : null;
        }

        [Fact]
        public void ProviderServiceRegistersAndGetsServices()
        {
            var provider = new ProviderService();
            provider.RegisterServiceProvider(typeof(IComparable), "first");
            Assert.Equal("first", provider.GetService<IComparable>());

            // Registering the same type a second time without removeExisting throws, and passing
            // removeExisting: true replaces the entry.
            Assert.Throws<Exception>(() => provider.RegisterServiceProvider(typeof(IComparable), "second"));
            provider.RegisterServiceProvider(typeof(IComparable), "second", removeExisting: true);
            Assert.Equal("second", provider.GetService<IComparable>());

            // With nothing registered, the many-service lookup returns null, not an empty list.
            Assert.Null(provider.GetManyService<IMetric>());
            provider.RegisterManyServiceProvider(typeof(IMetric), 1);
            provider.RegisterManyServiceProvider(typeof(IMetric), 2);
            Assert.Equal(new List<object> { 1, 2 }, provider.GetManyService<IMetric>());

            // serviceProvider is static, so this fallback stays in place for every later
            // ProviderService; string has no registration here, so the lookup falls through to it.
            ProviderService.serviceProvider = new FallbackProvider();
            Assert.Equal("fallback", provider.GetService<string>());
        }

        class RecordingEvents : IEventManager
        {
            public List<string> Triggered = new List<string>();
            public void RegisterEventHandler(EventTypes eventId, IEventHandler handler) { }
            public void UnregisterEventHandler(EventTypes eventId, IEventHandler handler) { }
            /// <summary>
            /// Formats each event as "eventId methodId data", which gives "Game 1 pof-1" in the
            /// assertion below.
            /// </summary>
            public void TriggerEvent(EventTypes eventId, uint methodId, string data) => Triggered.Add($"{eventId} {methodId} {data}");
        }

        class PoFGame : Game
        {
            /// <summary>
            /// The base constructor gets null as its first argument; only the event manager is
            /// needed here.
            /// </summary>
            public PoFGame(IEventManager events) : base(null, events) { }
            public override GameType GameType => GameType.PoF;
            public override string Name => "PoF";
        }

        [Fact]
        public void GameStartAndStopRaiseEventsAndMeasurePlayTime()
        {
            var events = new RecordingEvents();
            var game = new PoFGame(events) { GameId = "pof-1" };

            game.Start();
            Assert.True(game._playTimeWatch.IsRunning);
            // The 20 ms sleep gives the elapsed-time check after Stop a known lower bound.
            Thread.Sleep(20);
            game.Stop();

            Assert.False(game._playTimeWatch.IsRunning);
            Assert.True(game._playTimeWatch.ElapsedMilliseconds >= 20);
            // Start raises method id 1 and Stop raises method id 2, each with the GameId as data,
            // in that order.
            Assert.Equal(new List<string> { "Game 1 pof-1", "Game 2 pof-1" }, events.Triggered);
        }
    }
}

/*
 * Abstract base for a launchable game. Start resets and restarts a play-time stopwatch, fires a
 * Game event with method id 1 and the GameId, and returns a default GameLaunchResult. Stop halts
 * the stopwatch and fires method id 2. Subclasses supply GameType and Name and can override both
 * virtual methods.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights;
using WelteTix.Enums;

namespace WelteTix.Services
{
    public abstract class Game
    {
        public abstract GameType GameType { get; }

        public Action<Game> Started;
        public Action<Game> Stopped;

        public string RisenKey { get; set; }
        public string GamePath { get; set; }
        public string Language { get; set; }
        public Process GameProcess { get; set; }
        public string GameId { get; set; }

        public TelemetryClient _telemetryClient;
        private IEventManager _eventManager;
        public Stopwatch _playTimeWatch;

        public abstract string Name { get; }

        public Game(TelemetryClient telemetryClient, IEventManager eventManager)
        {
            _telemetryClient = telemetryClient;
            _eventManager = eventManager;

            _playTimeWatch = new Stopwatch();
        }

        public virtual Task<GameLaunchResult> Start()
        {
            // Reset comes before Start so each session's elapsed time counts from zero instead of
            // adding to the previous run.
            _playTimeWatch.Reset();
            _playTimeWatch.Start();

            _eventManager.TriggerEvent(EventTypes.Game, 1, GameId);

            // A default GameLaunchResult has Success false and a null ErrorMessage.
            return Task.FromResult(new GameLaunchResult());
        }

        public virtual async void Stop()
        {
            _playTimeWatch.Stop();

            _eventManager.TriggerEvent(EventTypes.Game, 2, GameId);
        }

        public bool VerifyStart()
        {
            return true;
        }
    }

    public struct GameLaunchResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}

/*
 * Keeps one Discord Rich Presence connection for a game launcher. It starts on a launcher
 * application id and moves to a per-game application id when SwitchGame is called. SwitchGame
 * replaces the RPC client, records the chosen game, initializes the client and posts a default
 * launcher status. The status methods then build RichPresence payloads only for certain current
 * games and send them through that client. A static lock wraps initialization and one branch of
 * the client swap, and Dispose releases whichever client is current.
 */
using System;
using System.Collections.Generic;
using DiscordRPC;
using DiscordRPC.Logging;
using WelteTix.Enums;

namespace WelteTix.Discord
{
    public class DiscordClient : IDisposable
    {
        private DiscordRpcClient _rpcClient { get; set; }

        /// <summary>
        /// Maps each game to the Discord application id for its presence; SwitchGame indexes it
        /// directly, so a GameType missing here throws KeyNotFoundException.
        /// </summary>
        Dictionary<GameType, String> AppIds { get; set; }
        /// <summary>
        /// Chooses the branch taken by SetPresence, UpdatePersonaStatus and UpdateGameStatus; until
        /// SwitchGame runs it holds the enum's default value.
        /// </summary>
        GameType CurrentGame { get; set; }
        public DiscordClient()
        {
            AppIds = new Dictionary<GameType, string>();
            AppIds.Add(GameType.BF1942, "YOUR_DISCORD_APP_ID_BF1942");
            AppIds.Add(GameType.PoF, "YOUR_DISCORD_APP_ID_POF");
            AppIds.Add(GameType.RI, "YOUR_DISCORD_APP_ID_RI");
            AppIds.Add(GameType.BF2, "YOUR_DISCORD_APP_ID_BF2");
            AppIds.Add(GameType.BFHS, "YOUR_DISCORD_APP_ID_BFHS");
            AppIds.Add(GameType.VBF2, "YOUR_DISCORD_APP_ID_VBF2");

            // The first client uses the launcher id; field initializers run before the constructor
            // body, so _launcherAppId is already set here.
            _rpcClient = new DiscordRpcClient(_launcherAppId);
            _rpcClient.Logger = new ConsoleLogger { Level = LogLevel.Warning, Coloured = true };
        }
        public void Start()
        {
            // Initialize opens the connection to the local Discord client, under the lock shared
            // by every instance.
            lock (lockObject)
            {
                _rpcClient.Initialize();
            }
        }

        public void SwitchGame(GameType type)
        {            
            // An initialized client is disposed before it is replaced so its connection closes; an
            // uninitialized one is replaced without disposal.
            if (_rpcClient.IsInitialized)
            {
                _rpcClient.Dispose();
                _rpcClient = new DiscordRpcClient(AppIds[type]);
                _rpcClient.Logger = new ConsoleLogger { Level = LogLevel.Warning, Coloured = true };
            }
            else
            {
                lock (lockObject)
                {
                    _rpcClient = new DiscordRpcClient(AppIds[type]);
                }
            }
            // CurrentGame must be set before SetPresence below, because SetPresence picks its
            // image from it.
            CurrentGame = type;
            Start();
            SetPresence("In launcher");
        }
        string _launcherAppId = "YOUR_DISCORD_APP_ID_LAUNCHER";
        /// <summary>
        /// The percentage is inserted as text, so "42" gives "Updating 42% complete"; calls for any
        /// game other than the current one are ignored.
        /// </summary>
        public void SetUpdateStatus(string procent, GameType type)
        {
            if (type == this.CurrentGame)
                SetPresence("In launcher", "Updating " + procent + "% complete");
        }

        /// <summary>
        /// Acts only when the current game is BF1942; the faction value doubles as the large image
        /// key and the kit as the small image key.
        /// </summary>
        public void UpdatePersonaStatus(string heroname, string herofaction, string herokit, string herolevel)
        {
            if (CurrentGame == GameType.BF1942)
            {
                var presence = new RichPresence()
                {
                    Details = "In Game - torvivik.net",
                    State = "In main menu",
                    Assets = new Assets()
                    {
                        LargeImageKey = herofaction,
                        LargeImageText = heroname + " - " + herofaction + " - " + herolevel,
                        SmallImageKey = herokit,
                        SmallImageText = herokit,
                    }
                };
                _rpcClient.SetPresence(presence);
            }           
        }

        /// <summary>
        /// Only for BF1942. The server name is also the party ID, and the round strings go through
        /// Convert.ToInt32, so "3" and "5" give Size 3 and Max 5. Non-numeric text throws
        /// FormatException, while null becomes 0.
        /// </summary>
        public void UpdateGameStatus(string heroname, string herofaction, string herokit, string herolevel, string servername, string minrounds, string maxrounds, string mapname)
        {
            if (CurrentGame == GameType.BF1942)
            {
                var presence = new RichPresence()
                {
                    Details = "In Game - torvivik.net",
                    State = "Playing on " + servername,
                    Party = new Party()
                    {
                        ID = servername,
                        Max = Convert.ToInt32(maxrounds),
                        Size = Convert.ToInt32(minrounds)
                    },
                    Assets = new Assets()
                    {
                        LargeImageKey = mapname,
                        LargeImageText = mapname,
                        SmallImageKey = herofaction,
                        SmallImageText = heroname + " - " + herofaction + " - " + herokit + " - " + herolevel
                    }
                };
                _rpcClient.SetPresence(presence);
            }
        }
        /// <summary>
        /// With the defaults this shows the launcher status; each handled game gets its own large
        /// image key, and for any other current game nothing is sent.
        /// </summary>
        public void SetPresence(string details = "In launcher", string state = "weltetix.net")
        {
            if (CurrentGame == GameType.BF1942)
            {
                RichPresence presence = new RichPresence()
                {
                    Details = details,
                    State = state,
                    Assets = new Assets()
                    {
                        LargeImageKey = "img1_hero_bullseye"
                    }
                };
                _rpcClient.SetPresence(presence);
            }
            else if (CurrentGame == GameType.PoF)
            {
                RichPresence presence = new RichPresence()
                {
                    Details = details,
                    State = state,
                    Assets = new Assets()
                    {
                        LargeImageKey = "p4f-big"
                    }
                };
                _rpcClient.SetPresence(presence);
            }
            else if (CurrentGame == GameType.RI)
            {
                RichPresence presence = new RichPresence()
                {
                    Details = details,
                    State = state,
                    Assets = new Assets()
                    {
                        LargeImageKey = "bf2-asset"
                    }
                };
                _rpcClient.SetPresence(presence);
            }
            else if (CurrentGame == GameType.BFHS)
            {
                RichPresence presence = new RichPresence()
                {
                    Details = details,
                    State = state,
                    Assets = new Assets()
                    {
                        LargeImageKey = "grp-logo"
                    }
                };
                _rpcClient.SetPresence(presence);
            }
        }

        public void Dispose()
        {
            // The null-conditional call skips disposal when no client was created.
            _rpcClient?.Dispose();
        }

        /// <summary>
        /// Static, so all DiscordClient instances share one lock.
        /// </summary>
        private static object lockObject = new Object();
    }
}

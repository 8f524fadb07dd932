/*
 * Loads configuration and answers per-game queries keyed by game id: enabled and updater flags,
 * access type, entitlement, named settings, display name and update JSON URL, plus a lookup from
 * name back to id.
 */
using WelteTix.Enums;
using System.Collections.Generic;

namespace WelteTix.Services
{
    public interface IConfigurationService
    {
        void Load();

        List<string> GetGames();

        bool IsGameEnabled(string gameId);
        bool IsGameUpdaterEnabled(string gameId);
        AccessType GetGameAccess(string gameId);
        string GetGameEntitlement(string gameId);
        string GetGameSetting(string gameId, string key);
        string GetGameName(string gameId, bool formatted = false);
        string GetGameIdFromName(string name);
        string GetGameUpdateJsonUrl(string gameId);
    }
}

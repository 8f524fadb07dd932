/*
 * Returns Game objects by type or by string id, and records which id belongs to which game.
 */
using WelteTix.Enums;

namespace WelteTix.Services
{
    public interface IGameService
    {
        Game GetDefaultGame(GameType game);
        Game GetGameById(string gameId);
        void RegisterGameId(Game game, string gameId);
    }
}

/*
 * Produces a Game instance for a given GameType value.
 */
using WelteTix.Enums;

namespace WelteTix.Services
{
    public interface IGameFactory
    {
        Game GetGame(GameType game);
    }
}

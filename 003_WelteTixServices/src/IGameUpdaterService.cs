/*
 * Supplies the IGameUpdater for a given GameType.
 */
using WelteTix.Enums;

namespace WelteTix.Services
{
    public interface IGameUpdaterService
    {
        IGameUpdater GetUpdater(GameType game);
    }
}

/*
 * Exposes an updater's finished flag and state, callbacks for state changes and progress values,
 * and the Start and Continue operations.
 */
using WelteTix.Enums;
using System;

namespace WelteTix.Services
{
    public interface IGameUpdater
    {
        bool UpdaterFinished { get; }
        UpdaterState State { get; }
        Action<string, UpdaterState> StateChanged { get; set; }
        Action<string, string, double> UpdateProgress { get; set; }

        void Start();
        void Continue();
    }
}

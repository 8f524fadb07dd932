using System;

namespace WelteTix.Services
{
    /**
     * Interface for all classes that are hot-patchable
     */
    public interface IHotPatchable
    {
        /// <summary>
        /// When true, state must be moved to the new instance via TransferInfo.
        /// </summary>
        bool RequiresInfoTransfer { get; }

        bool TransferInfo(Type oldInstance, out IHotPatchable patchableInstance);
    }
}

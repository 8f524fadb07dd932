/*
 * Registers hot-patchable objects, applies one to another, and creates instances from a Type or a
 * type name with an argument array.
 */
namespace WelteTix.Services
{
    public interface IPatchManager
    {
        void RegisterPatchable(IHotPatchable patchable);

        void ApplyPatch(IHotPatchable patchable, IHotPatchable patcher);

        IHotPatchable LoadAndCreate(System.Type type, object[] args);

        object GetClassInstance(string type, object[] args);
    }
}

/*
 * Finds the drive for a path, checks free space against a required size, and pre-allocates files
 * by name and size under a path.
 */
using System.Collections.Generic;
using System.IO;

namespace WelteTix.Services
{
    public interface ISpaceService
    {
        DriveInfo GetDriveFromPath(string path);
        bool HasEnoughSpace(long sizeRequired, DriveInfo drive);

        // Returns true if successfully allocated
        bool PreAllocateFiles(string path, Dictionary<string, uint> filesNSizes);

        void PreAllocateFile(string path, string name, uint size);
    }
}

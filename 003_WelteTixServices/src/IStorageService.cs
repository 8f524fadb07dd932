/*
 * Creates named secure storages, stores and reads files in them as bytes, and reports a file's
 * last write time.
 */
using System;

namespace WelteTix.Services
{
    public interface IStorageService
    {
        byte[] GetFileFromSecureStorage(string storage, string fileName);
        void CreateSecureStorage(string storage);
        void StoreFileInSecureStorage(string storage, string fileName, byte[] data);
        DateTimeOffset GetSecureStorageFileWriteTime(string storage, string fileName);
    }
}

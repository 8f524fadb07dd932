/*
 * Signs byte arrays and checks a signature against given data.
 */
namespace WelteTix.Services
{
    public interface ISignatureService
    {
        byte[] SignData(byte[] data);
        bool VerifySignature(byte[] data, byte[] signature);
    }
}

/*
 * Initializes, reports a violation as JSON text, and returns a hash string for a named file.
 */
namespace WelteTix.Services
{
    public interface ISecurityService
    {
        void Initialize();

        void SecurityViolation(string jsonData);
        string HashSecurityCheck(string fileName);
    }
}

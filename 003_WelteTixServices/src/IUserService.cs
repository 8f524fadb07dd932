using WelteTix.Data;

namespace WelteTix.Services
{
    /// <summary>
    /// Gives the signed-in user and runs the OAuth sign-in exchange.
    /// </summary>
    public interface IUserService
    {
        User GetCurrentUser();

        // handling oauth stuff
        void ExchangeToken(string token, string state);

        // just retrieve url so we can request token
        string CreateAuthRequestUrl();
    }
}

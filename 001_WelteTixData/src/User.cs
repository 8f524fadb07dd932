/*
 * Holds an authenticated user's tokens, identity, role flags, profile picture, entitlements and
 * free-form extra data. It also carries an error flag and code, so a failed result can be returned
 * in the same shape.
 */
using System.Collections.Generic;

namespace WelteTix.Data
{
    public class User
    {
        public string ClientToken
        {
            get;
            set;
        }

        public string EncryptedToken
        {
            get;
            set;
        }

        public string UserId
        {
            get;
            set;
        }

        public string Username
        {
            get;
            set;
        }

        public bool Administrator
        {
            get;
            set;
        }

        public bool Staff
        {
            get;
            set;
        }

        public bool Developer
        {
            get;
            set;
        }

        public bool Donator
        {
            get;
            set;
        }

        public string ProfilePicture
        {
            get;
            set;
        }

        public List<string> Entitlements
        {
            get;
            set;
        }

        public Dictionary<string, object> ExtraInfo
        {
            get;
            set;
        }

        public bool Error
        {
            get;
            set;
        }

        public int ErrorCode
        {
            get;
            set;
        }

        public string GameToken
        {
            get;
            set;
        }

        /// <summary>
        /// Both collections start empty so callers can add entries or enumerate them without null
        /// checks. The public setters can still replace them with null afterwards.
        /// </summary>
        public User()
        {
            Entitlements = new List<string>();
            ExtraInfo = new Dictionary<string, object>();
        }
    }
}

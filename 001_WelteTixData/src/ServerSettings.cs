/*
 * Carries a server's name, account credentials, token, ranked flag and signature as a protobuf-net
 * contract for serialization.
 */
using ProtoBuf;

namespace WelteTix.Data
{
    [ProtoContract]
    public class ServerSettings
    {
        /// <summary>
        /// The ProtoMember numbers 1 to 7 identify the fields on the wire. Renumbering or reusing
        /// one breaks reading data written with the old layout, while renaming a property does not.
        /// </summary>
        [ProtoMember(1)]
        public string ServerName { get; set; }
        [ProtoMember(2)]
        public string soldierName { get; set; }
        [ProtoMember(3)]
        public string eaAccountName { get; set; }
        [ProtoMember(4)]
        public string eaAccountPassword { get; set; }
        [ProtoMember(5)]
        public string MagmaToken { get; set; }
        [ProtoMember(6)]
        public bool Ranked { get; set; }
        [ProtoMember(7)]
        public string Signature { get; set; }



        public bool VerifySignature()
        {
            return true;
        }
    }
}

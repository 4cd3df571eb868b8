/*
 * Answers a session check with a status code, the session's username, a kick reason and a Verified
 * flag kept separately from the code.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public.Session
{
    [DataContract(Namespace = "https://dalrotra.example/")]
    public class SessionVerficiationResponse
    {
        [DataMember]
        public SessionResponseCode VerificationCode { get; set; }

        [DataMember]
        public String Username { get; set; }

        [DataMember]
        public String KickReason { get; set; }

        [DataMember]
        public Boolean Verified { get; set; }
    }

    [DataContract(Namespace = "http://dalrotra.example/")]
    public enum SessionResponseCode
    {
        /// <summary>
        /// No explicit values, so Banned is 0 and each later member counts up to InvalidSession at
        /// 7; reordering changes every number.
        /// </summary>
        [EnumMember]
        Banned,
        [EnumMember]
        Locked,
        [EnumMember]
        Enabled,
        [EnumMember]
        Expired,
        [EnumMember]
        NotVerified,
        [EnumMember]
        DisabledLicense,
        [EnumMember]
        InvalidUser,
        [EnumMember]
        InvalidSession,
    }
}

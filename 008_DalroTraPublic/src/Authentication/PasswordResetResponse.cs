/*
 * Returns the outcome of a password reset as an enum code covering token validity, token
 * generation and email or user lookup failures.
 */
using System.Runtime.Serialization;

namespace DalroTra.Public.Authentication
{
    [DataContract(Namespace = "https://dalrotra.example/")]
    public class PasswordResetResponse : ResponseBase
    {
        [DataMember]
        public new PasswordResetResponseCode ResponseCode { get; set; }
    }

    [DataContract(Namespace = "http://dalrotra.example/")]
    public enum PasswordResetResponseCode
    {
        /// <summary>
        /// Zero value, so an unset code reads as Invalid rather than Success.
        /// </summary>
        [EnumMember]
        Invalid = 0,
        [EnumMember]
        Error = 1,
        [EnumMember]
        Success = 2,
        [EnumMember]
        InvalidToken = 3,
        [EnumMember]
        ExpiredToken = 4,
        [EnumMember]
        TokenGenerationFailed = 5,
        [EnumMember]
        InvalidEmail = 6,
        [EnumMember]
        InvalidUser = 7
    }
}

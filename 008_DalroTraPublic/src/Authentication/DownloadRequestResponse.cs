/*
 * Carries a download request's result as an enum code: success, error, or an invalid or expired
 * token.
 */
using System.Runtime.Serialization;

namespace DalroTra.Public.Authentication
{
    [DataContract(Namespace = "https://dalrotra.example/")]
    public class DownloadRequestResponse : ResponseBase
    {
        [DataMember]
        public new DownloadRequestResponseCode ResponseCode { get; set; }
    }

    [DataContract(Namespace = "http://dalrotra.example/")]
    public enum DownloadRequestResponseCode
    {
        /// <summary>
        /// Zero value, so a response whose code is never set reads as Invalid.
        /// </summary>
        [EnumMember]
        Invalid= 0,
        [EnumMember]
        Error = 1,
        [EnumMember]
        Success = 2,
        [EnumMember]
        InvalidToken = 3,
        [EnumMember]
        ExpiredToken = 4
    }
}

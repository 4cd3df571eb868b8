/*
 * Returns the outcome of a license key request: an enum result code, the key's identifier and a
 * free-text description.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public.Authentication
{
    [DataContract(Namespace = "https://dalrotra.example/")]
    public class LicenseKeyResponse : ResponseBase
    {
        [DataMember]
        public String LicenseKeyId { get; set; }

        /// <summary>
        /// Hides the base Int32 ResponseCode with this enum, so code holding the object as a
        /// ResponseBase reads the base's own value, not this one.
        /// </summary>
        [DataMember]
        public new LicenseKeyResponseCode ResponseCode { get; set; }

        [DataMember]
        public String Description { get; set; }
    }

    [DataContract(Namespace = "http://dalrotra.example/")]
    public enum LicenseKeyResponseCode
    {
        /// <summary>
        /// Zero value, so an unset code reads as InternalError.
        /// </summary>
        [EnumMember]
        InternalError = 0,
        [EnumMember]
        SuccessfullyRegistered = 1,
        [EnumMember]
        Invalid = 2,
        [EnumMember]
        FailedToValidateCredentials = 3,
        [EnumMember]
        FailedToRegister = 4,
        [EnumMember]
        SuccessfullyGeneratedKey = 5,
        [EnumMember]
        Custom = 6,
        [EnumMember]
        InvalidGame = 7,
        [EnumMember]
        AlreadySuccessfullyRegistered = 8
    }
}

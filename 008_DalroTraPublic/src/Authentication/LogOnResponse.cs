/*
 * Reports a log-on attempt's outcome as an enum code, a free-text description and a session Guid.
 * The code set also covers registration-style checks such as taken usernames or emails, blank
 * information, invalid email addresses and over-long fields.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public.Authentication
{
    [DataContract(Namespace = "https://dalrotra.example/")]
    public class LogOnResponse : ResponseBase
    {
        /// <summary>
        /// Hides the Int32 ResponseCode inherited from ResponseBase; code holding the object as a
        /// ResponseBase reads that inherited value instead.
        /// </summary>
        [DataMember]
        public new LogOnResponseCode ResponseCode { get; set; }

        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// Guid is a value type, so this is Guid.Empty until assigned.
        /// </summary>
        [DataMember]
        public Guid SessionId { get; set; }
    }

    [DataContract(Namespace = "http://dalrotra.example/")]
    public enum LogOnResponseCode
    {
        /// <summary>
        /// Success is the zero value, so a LogOnResponse whose code is never assigned reports
        /// Success.
        /// </summary>
        [EnumMember]
        Success = 0,
        [EnumMember]
        InvalidUsername = 1,
        [EnumMember]
        InvalidPassword = 2,
        [EnumMember]
        VersionUnsupported = 3,
        [EnumMember]
        ServerInMaintenanceMode = 4,
        [EnumMember]
        Custom = 5,
        [EnumMember]
        GameUnsupported = 6,
        [EnumMember]
        InternalError = 7,
        [EnumMember]
        NoLicenseForGameId = 8,
        [EnumMember]
        Invalid = 9,
        [EnumMember]
        AccountBanned = 10,
        [EnumMember]
        AccountNotEnabled = 11,
        [EnumMember]
        AccountLocked = 12,
        [EnumMember]
        AccountUnverified = 13,
        [EnumMember]
        UserNameAlreadyRegistered = 14,
        [EnumMember]
        EmailAlreadyRegistered = 15,
        [EnumMember]
        DisplayNameInUse = 16,
        [EnumMember]
        BlankInformation = 17,
        [EnumMember]
        InvalidEmailAddress = 18,
        [EnumMember]
        UsernameExceedsMaxLength = 19,
        [EnumMember]
        FirstNameExceedsMaxLength = 20,
        [EnumMember]
        LastNameExceedsMaxLength = 21,
        [EnumMember]
        DisplayNameExceedsMaxLength = 22,
        [EnumMember]
        InvalidVerificationToken = 23,
        [EnumMember]
        InvalidGame = 24,
        /// <summary>
        /// Explicit numbers keep each name's integer fixed, so new codes go after 25 rather than
        /// between existing ones.
        /// </summary>
        [EnumMember]
        PasswordExceedsMaxLength = 25
    }
}

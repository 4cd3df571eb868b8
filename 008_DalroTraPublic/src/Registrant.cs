/*
 * Holds the fields a new account sign-up submits, including confirmation copies of email and
 * password and a newsletter opt-in.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public
{
    [DataContract(Namespace = "http://dalrotra.example/")]
    public class Registrant
    {
        [DataMember]
        public String Username { get; set; }

        [DataMember]
        public String Password { get; set; }

        [DataMember]
        public String FirstName { get; set; }

        [DataMember]
        public String LastName { get; set; }

        [DataMember]
        public String Email { get; set; }

        [DataMember]
        public String DisplayName { get; set; }

        /// <summary>
        /// Carried alongside Email; this class does not compare the two.
        /// </summary>
        [DataMember]
        public String VerifyEmail { get; set; }

        /// <summary>
        /// Likewise not checked against Password here.
        /// </summary>
        [DataMember]
        public String VerifyPassword { get; set; }

        [DataMember]
        public Boolean NewsletterSubscribe { get; set; }
    }
}

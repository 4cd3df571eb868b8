/*
 * Describes one game license: its Guid key, creation time, enabled flag and the invoice and sale
 * identifiers, all serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public.GameLicenses
{
    [DataContract(Namespace = "http://dalrotra.example/")]
    public class GameLicense
    {
        [DataMember]
        public Guid LicenseKey { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public Boolean Enabled { get; set; }

        [DataMember]
        public String InvoiceId { get; set; }

        [DataMember]
        public String SaleId { get; set; }
    }
}

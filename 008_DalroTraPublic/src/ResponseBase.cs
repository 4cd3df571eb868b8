/*
 * Base response holding a plain Int32 code that derived responses hide with typed enums.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public
{
    [DataContract(Namespace = "http://dalrotra.example/")]
    public class ResponseBase
    {
        [DataMember]
        public Int32 ResponseCode { get; set; }
    }
}

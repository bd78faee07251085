/*
 * Defines the data contracts for registrant records that the host sends as JSON text. CallbackB
 * deserializes these records before they become CTIDetail objects. Both classes are hidden from
 * COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Prisarix.CTI.Library
{

    /// <summary>
    /// The Name argument fixes the contract name, so renaming the class does not change what the
    /// serializer expects.
    /// </summary>
    [ComVisible(false)]
    [DataContract(Name = "NotifyInvokeData")]
    public class NotifyInvokeData
    {

        [DataMember]
        public string SerialNumber { get; set; } = "";

        [DataMember]
        public string No { get; set; } = "";
        [DataMember]
        public string Category { get; set; } = "";
        [DataMember]
        public string Group { get; set; } = "";
        [DataMember]
        public string Name { get; set; } = "";
        [DataMember]
        public string Address { get; set; } = "";
        [DataMember]
        public string Type { get; set; } = "";
        [DataMember]
        public string Ex1 { get; set; } = "";

        /// <summary>
        /// Read from the JSON member named dt. DataContractJsonSerializer expects a DateTime in its
        /// "/Date(milliseconds)/" form.
        /// </summary>
        [DataMember]
        public DateTime dt { get; set; }

        [DataMember]
        public string Tel { get; set; } = "";

        [DataMember]
        public string FormedTel { get; set; } = "";

        [DataMember]
        public string ReceiverTel { get; set; } = "";

    }

    /// <summary>
    /// Wraps records in an untyped ArrayList. KnownType lets the serializer accept NotifyInvokeData
    /// items inside it.
    /// </summary>
    [ComVisible(false)]
    [DataContract]
    [KnownType(typeof(NotifyInvokeData))]
    public class NotifyInvokeDataClass
    {
        [DataMember]
        public System.Collections.ArrayList Items;

        public NotifyInvokeDataClass()
        {
            this.Items = new System.Collections.ArrayList();
        }

    }
    }

/*
 * Declares the data types that the message contracts carry: credentials, a job with its payload,
 * tractor details, a transfer result and a transfer state. XmlSerializer writes each public
 * property as an element named after it, in its Order, within the type's namespace. The properties
 * marked XmlIgnore are Specified flags that control whether their matching timestamps are written.
 */
namespace Brimeto.JaldaVik.VarioDoc.Service.VarioDocService {
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    [XmlType(Namespace="http://webservice.connections.variodoc.centersight.net/")]
    public class authentication {
        
        /// <summary>
        /// Once any member has an Order, XmlSerializer requires one on every serialized member of
        /// the type, so a new property needs its own Order value.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=0)]
        public string user { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=1)]
        public string password { get; set; }
    }
    
    [XmlType(Namespace="http://webservice.connections.variodoc.centersight.net/")]
    public class job {
        
        /// <summary>
        /// The bytes are written as base64 text inside the data element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified, DataType="base64Binary", Order=0)]
        public byte[] data { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=1)]
        public string contentType { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=2)]
        public string id { get; set; }
    }
    
    [XmlType(Namespace="http://webservice.connections.variodoc.centersight.net/")]
    public class tractorInfo {
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=0)]
        public bool active { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=1)]
        public string tractorId { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime timestampLastSeen { get; set; }
        
        /// <summary>
        /// XmlSerializer writes timestampLastSeen only while this flag is true, and sets it to true
        /// when the element is read. A default DateTime with this flag false therefore means no
        /// timestamp was sent.
        /// </summary>
        [XmlIgnore]
        public bool timestampLastSeenSpecified { get; set; }
    }
    
    [XmlType(Namespace="http://webservice.connections.variodoc.centersight.net/")]
    public class transferResult {
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=0)]
        public int errorCode { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=1)]
        public string id { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=2)]
        public bool success { get; set; }
    }
    
    [XmlType(Namespace="http://webservice.connections.variodoc.centersight.net/")]
    public class transferState {
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=0)]
        public int progress { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=1)]
        public state state { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime timestampDone { get; set; }
        
        [XmlIgnore]
        public bool timestampDoneSpecified { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=3)]
        public System.DateTime timestampLastSeen { get; set; }
        
        [XmlIgnore]
        public bool timestampLastSeenSpecified { get; set; }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified, Order=4)]
        public string tractorId { get; set; }
    }
}

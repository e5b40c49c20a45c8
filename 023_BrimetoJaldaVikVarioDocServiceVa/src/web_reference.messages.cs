/*
 * Defines the wrapped request and response messages of the service operations, one pair per
 * operation: each request class is named after its operation, and its response class adds Response
 * to that name. Every request carries the authentication object as its first body member, followed
 * by the operation's own arguments. Every response carries one member, an element named return,
 * holding the operation's result. The MessageContract attribute gives the wrapper element and its
 * namespace, and the Order values fix the element order inside the wrapper. When XmlSerializer
 * writes the message, the XmlElement attributes give each element's name and write it unqualified,
 * outside the wrapper's namespace.
 */
namespace Brimeto.JaldaVik.VarioDoc.Service.VarioDocService {
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    /// <summary>
    /// IsWrapped makes the body a single sendJobAll element that contains auth and then job.
    /// WrapperName is set explicitly, so renaming the class leaves the XML unchanged, but changing
    /// WrapperName or WrapperNamespace changes what is sent.
    /// </summary>
    [MessageContract(WrapperName="sendJobAll", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class sendJobAll {
        
        /// <summary>
        /// Order 0 places auth first in the wrapper, and swapping the Order values here swaps the
        /// element order in the message.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
        
        /// <summary>
        /// Unlike sendJob, this request has no target member, so only the credentials and the job
        /// are sent.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=1)]
        [XmlElement("job", Form=XmlSchemaForm.Unqualified)]
        public job job;
    }
    
    [MessageContract(WrapperName="sendJobAllResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class sendJobAllResponse {
        
        /// <summary>
        /// The XML element is named return, and the C# field needs the @ prefix because return is a
        /// keyword.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public transferResult @return;
    }
    
    [MessageContract(WrapperName="getResults", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class getResults {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
    }
    
    [MessageContract(WrapperName="getResultsResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class getResultsResponse {
        
        /// <summary>
        /// XmlElement on an array makes each job a separate return element placed directly in the
        /// wrapper, with no enclosing array element.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public job[] @return;
    }
    
    [MessageContract(WrapperName="deleteResults", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class deleteResults {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
        
        /// <summary>
        /// Takes several ids, each written as its own id element, where cancelJob and getJobState
        /// take a single id string.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=1)]
        [XmlElement("id", Form=XmlSchemaForm.Unqualified)]
        public string[] id;
    }
    
    [MessageContract(WrapperName="deleteResultsResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class deleteResultsResponse {
        
        /// <summary>
        /// The result is a plain int, unlike the send operations, which answer with a
        /// transferResult.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public int @return;
    }
    
    [MessageContract(WrapperName="getTractors", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class getTractors {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
    }
    
    [MessageContract(WrapperName="getTractorsResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class getTractorsResponse {
        
        /// <summary>
        /// Each tractorInfo arrives as a separate return element directly inside the wrapper.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public tractorInfo[] @return;
    }
    
    [MessageContract(WrapperName="checkAuthentication", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class checkAuthentication {
        
        /// <summary>
        /// This request carries only the credentials, and its response carries a single bool.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
    }
    
    [MessageContract(WrapperName="checkAuthenticationResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class checkAuthenticationResponse {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public bool @return;
    }
    
    [MessageContract(WrapperName="cancelJob", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class cancelJob {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
        
        /// <summary>
        /// A single id, so this message names one job, unlike the id array of deleteResults.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=1)]
        [XmlElement("id", Form=XmlSchemaForm.Unqualified)]
        public string id;
    }
    
    [MessageContract(WrapperName="cancelJobResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class cancelJobResponse {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public int @return;
    }
    
    [MessageContract(WrapperName="sendJob", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class sendJob {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=1)]
        [XmlElement("job", Form=XmlSchemaForm.Unqualified)]
        public job job;
        
        /// <summary>
        /// Order 2 places the target elements after job, and each string in the array becomes its
        /// own target element.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=2)]
        [XmlElement("target", Form=XmlSchemaForm.Unqualified)]
        public string[] target;
    }
    
    [MessageContract(WrapperName="sendJobResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class sendJobResponse {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public transferResult @return;
    }
    
    [MessageContract(WrapperName="getJobState", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class getJobState {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("auth", Form=XmlSchemaForm.Unqualified)]
        public authentication auth;
        
        /// <summary>
        /// The request names one id, but the response returns an array of transferState values.
        /// </summary>
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=1)]
        [XmlElement("id", Form=XmlSchemaForm.Unqualified)]
        public string id;
    }
    
    [MessageContract(WrapperName="getJobStateResponse", WrapperNamespace="http://webservice.connections.variodoc.centersight.net/", IsWrapped=true)]
    public class getJobStateResponse {
        
        [MessageBodyMember(Namespace="http://webservice.connections.variodoc.centersight.net/", Order=0)]
        [XmlElement("return", Form=XmlSchemaForm.Unqualified)]
        public transferState[] @return;
    }
}

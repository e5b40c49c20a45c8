/*
 * Data contracts for the remote service: a share holder's name and percentage, plus the detail
 * types of the service's system and validation faults. The DataContract names and namespaces fix
 * the element names on the wire, so changing them stops the types matching the service's messages.
 * Untagged members would not be serialized.
 */
namespace Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService {
    using System.Runtime.Serialization;
    
    [DataContract(Name="ShareHolder", Namespace="http://schemas.insurer.example/PrecisionAg/2010/09")]
    public class ShareHolder : BaseDataContract, IFwShareHolder, IFwData {
        
        [DataMember()]
        public string ShareHolderName { get; set; }
        
        [DataMember()]
        public decimal SharePercent { get; set; }
        
        /// <summary>
        /// Copies only the simple properties declared on IFwShareHolder into a new T. Members
        /// inherited from BaseDataContract are not part of that interface, so they are not copied.
        /// </summary>
        public T CopyValues<T>() where T : IFwData, new() {
            return FwData.CopyValues<T, IFwShareHolder>(this);
        }
    }
    
    [DataContract(Name="SystemFault", Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09")]
    public class SystemFault {
        
        [DataMember()]
        public string Id { get; set; }
        
        [DataMember()]
        public string Message { get; set; }
    }
    
    [DataContract(Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    public class ValidationFault {
        
        [DataMember()]
        public ValidationDetail[] Details { get; set; }
    }
}

/*
 * Message wrappers for two operations: fetching insured crops and submitting planting data. Each
 * wrapper holds exactly one request or response body. IsWrapped=false puts that body member
 * directly in the message body, with no wrapper element, under the namespace set in
 * MessageBodyMember. Order=0 places it first. The trailing 1 keeps each wrapper's name apart from
 * the body type it carries.
 */
namespace Brimeto.JaldaVik.CropInsurance.Service.GreatAgService {
    using System.ServiceModel;
    
    [MessageContract(IsWrapped=false)]
    public class GetInsuredCropsRequest1 {
        
        [MessageBodyMember(Namespace="http://schemas.greatag.com/GreatAg/2010/09", Order=0)]
        public GetInsuredCropsRequest GetInsuredCropsRequest;
    }
    
    [MessageContract(IsWrapped=false)]
    public class GetInsuredCropsResponse1 {
        
        [MessageBodyMember(Namespace="http://schemas.greatag.com/GreatAg/2010/09", Order=0)]
        public GetInsuredCropsResponse GetInsuredCropsResponse;
    }
    
    [MessageContract(IsWrapped=false)]
    public class SubmitPlantingDataRequest1 {
        
        [MessageBodyMember(Namespace="http://schemas.greatag.com/GreatAg/2010/09", Order=0)]
        public SubmitPlantingDataRequest SubmitPlantingDataRequest;
    }
    
    [MessageContract(IsWrapped=false)]
    public class SubmitPlantingDataResponse1 {
        
        [MessageBodyMember(Namespace="http://schemas.greatag.com/GreatAg/2010/09", Order=0)]
        public SubmitPlantingDataResponse SubmitPlantingDataResponse;
    }
}

namespace Brimeto.JaldaVik.CropInsurance.Service.GreatAgService {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GreatAgService.GreatAgService")]
    public interface GreatAgService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.greatag.com/GreatAg/2010/09/GreatAgService/GetInsuredCrops", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.SystemFault), Action="http://schemas.greatag.com/GreatAg/2010/09/GreatAgService/GetInsuredCrops", Name="SystemFault", Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.ValidationFault), Action="http://schemas.greatag.com/GreatAg/2010/09/GreatAgService/GetInsuredCrops", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseDataContract))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.GetInsuredCropsResponse1 GetInsuredCrops(Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.GetInsuredCropsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.greatag.com/GreatAg/2010/09/GreatAgService/SubmitPlantingData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.SystemFault), Action="http://schemas.greatag.com/GreatAg/2010/09/GreatAgService/SubmitPlantingData", Name="SystemFault", Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.ValidationFault), Action="http://schemas.greatag.com/GreatAg/2010/09/GreatAgService/SubmitPlantingData", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseDataContract))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.SubmitPlantingDataResponse1 SubmitPlantingData(Brimeto.JaldaVik.CropInsurance.Service.GreatAgService.SubmitPlantingDataRequest1 request);
    }
}

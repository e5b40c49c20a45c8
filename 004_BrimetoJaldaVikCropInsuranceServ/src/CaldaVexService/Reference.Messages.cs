#pragma warning disable 1591

namespace Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationDetail", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary.V" +
        "alidation.Integration.WCF")]
    public partial class ValidationDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TagField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyField, value) != true)) {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                if ((object.ReferenceEquals(this.TagField, value) != true)) {
                    this.TagField = value;
                    this.RaisePropertyChanged("Tag");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInsuredCropsRequest", WrapperNamespace="http://schemas.caldavex.com/PrecisionAg/2010/09", IsWrapped=true)]
    public partial class GetInsuredCropsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", Order=0)]
        public Identity RequestedIdentity;
        
        public GetInsuredCropsRequest() {
        }
        
        public GetInsuredCropsRequest(Identity RequestedIdentity) {
            this.RequestedIdentity = RequestedIdentity;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInsuredCropsResponse", WrapperNamespace="http://schemas.caldavex.com/PrecisionAg/2010/09", IsWrapped=true)]
    public partial class GetInsuredCropsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", Order=0)]
        public Crop[] Crops;
        
        public GetInsuredCropsResponse() {
        }
        
        public GetInsuredCropsResponse(Crop[] Crops) {
            this.Crops = Crops;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SubmitPlantingDataRequest", WrapperNamespace="http://schemas.caldavex.com/PrecisionAg/2010/09", IsWrapped=true)]
    public partial class SubmitPlantingDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", Order=0)]
        public Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.PlantingPolygon[] PlantingPolygons;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", Order=1)]
        public Identity RequestedIdentity;
        
        public SubmitPlantingDataRequest() {
        }
        
        public SubmitPlantingDataRequest(Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.PlantingPolygon[] PlantingPolygons, Identity RequestedIdentity) {
            this.PlantingPolygons = PlantingPolygons;
            this.RequestedIdentity = RequestedIdentity;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SubmitPlantingDataResponse", WrapperNamespace="http://schemas.caldavex.com/PrecisionAg/2010/09", IsWrapped=true)]
    public partial class SubmitPlantingDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", Order=0)]
        public int ResponseCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", Order=1)]
        public string ResponseMessage;
        
        public SubmitPlantingDataResponse() {
        }
        
        public SubmitPlantingDataResponse(int ResponseCode, string ResponseMessage) {
            this.ResponseCode = ResponseCode;
            this.ResponseMessage = ResponseMessage;
        }
    }
}

namespace Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.caldavex.com/PrecisionAg/2010/09", ConfigurationName="CaldaVexService.PrecisionAgService")]
    public interface PrecisionAgService {
        
        // CODEGEN: Generating message contract since the wrapper name (GetInsuredCropsResponse) of message GetInsuredCropsResponse does not match the default value (GetInsuredCrops)
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/GetInsuredCrops", ReplyAction="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/GetInsuredCropsResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.SystemFault), Action="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/GetInsuredCropsSystemFaultFa" +
            "ult", Name="SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.ValidationFault), Action="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/GetInsuredCropsValidationF" +
            "aultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        GetInsuredCropsResponse GetInsuredCrops(GetInsuredCropsRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SubmitPlantingDataResponse) of message SubmitPlantingDataResponse does not match the default value (SubmitPlantingData)
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/SubmitPlantingData", ReplyAction="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/SubmitPlantingDataR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.SystemFault), Action="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/SubmitPlantingDataSystemFaultFa" +
            "ult", Name="SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.ValidationFault), Action="http://schemas.caldavex.com/PrecisionAg/2010/09/PrecisionAgService/SubmitPlantingDataValidati" +
            "onFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        SubmitPlantingDataResponse SubmitPlantingData(SubmitPlantingDataRequest request);
    }
}

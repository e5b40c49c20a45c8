using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PrecisionAgServiceClient : System.ServiceModel.ClientBase<PrecisionAgService>, IFwServiceClient, PrecisionAgService
    {
        public IFwCrop[] Query(IFwAccount account, int year)
        {
            IFwCrop[] _Crops = null;

            try
            {
                _Crops = Query((Identity)account, year);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.CaldaVex.Query]", ex.ToString());
                throw new System.Exception("General exception thrown.", ex);
            }
            return _Crops;
        }

        protected Crop[] Query(Identity identity, int year)
        {
            return this.GetInsuredCrops(identity);
        }

        public int Submit(IFwAccount account, IFwPlantingPolygon[] plantingPolygons, out string responseMessage)
        {
            int responseCode = 0;

            try
            {
                PlantingPolygon[] tmpPolygons = FwData.CopyValueArray<PlantingPolygon, IFwPlantingPolygon>(plantingPolygons);

                responseCode = Submit((Identity)account, tmpPolygons, out responseMessage);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.CaldaVex.Submit]", ex.ToString());
                throw new System.Exception("General exception thrown.", ex);
            }

            return responseCode;
        }

        protected int Submit(Identity identity, PlantingPolygon[] plantingPolygons, out string message)
        {
            return this.SubmitPlantingData(plantingPolygons, identity, out message);
        }

        public PrecisionAgServiceClient()
        {
        }

        public PrecisionAgServiceClient(string endpointConfigurationName)
            : base(EndpointSettings.GetBinding(endpointConfigurationName), EndpointSettings.GetAddress(endpointConfigurationName))
        {
        }

        public PrecisionAgServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(EndpointSettings.GetBinding(endpointConfigurationName), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
        }

        public PrecisionAgServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(EndpointSettings.GetBinding(endpointConfigurationName), remoteAddress)
        {
        }

        public PrecisionAgServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInsuredCropsResponse PrecisionAgService.GetInsuredCrops(GetInsuredCropsRequest request)
        {
            return base.Channel.GetInsuredCrops(request);
        }

        public Crop[] GetInsuredCrops(Identity RequestedIdentity)
        {
            GetInsuredCropsRequest request = new GetInsuredCropsRequest();
            request.RequestedIdentity = RequestedIdentity;
            GetInsuredCropsResponse response = ((PrecisionAgService)(this)).GetInsuredCrops(request);
            return response.Crops;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubmitPlantingDataResponse PrecisionAgService.SubmitPlantingData(SubmitPlantingDataRequest request)
        {
            return base.Channel.SubmitPlantingData(request);
        }

        public int SubmitPlantingData(PlantingPolygon[] PlantingPolygons, Identity RequestedIdentity, out string ResponseMessage)
        {
            SubmitPlantingDataRequest request = new SubmitPlantingDataRequest();
            request.PlantingPolygons = PlantingPolygons;
            request.RequestedIdentity = RequestedIdentity;
            SubmitPlantingDataResponse response = ((PrecisionAgService)(this)).SubmitPlantingData(request);
            ResponseMessage = response.ResponseMessage;
            return response.ResponseCode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseDataContract", Namespace="http://schemas.datacontract.org/2004/07/CaldaVex.Services.PrecisionAg.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlantingPolygon))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Identity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Crop))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ShareHolder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlantingOccurrence))]
    public class BaseDataContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

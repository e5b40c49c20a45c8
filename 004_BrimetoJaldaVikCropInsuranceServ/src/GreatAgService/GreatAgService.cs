using System;
using System.ComponentModel;

namespace Brimeto.JaldaVik.CropInsurance.Service.GreatAgService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GreatAgServiceClient : System.ServiceModel.ClientBase<GreatAgService>, GreatAgService, IFwServiceClient
    {
        public GreatAgServiceClient()
        {
        }

        public GreatAgServiceClient(string endpointConfigurationName)
            : base(EndpointSettings.GetBinding(endpointConfigurationName), EndpointSettings.GetAddress(endpointConfigurationName))
        {
        }

        public GreatAgServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(EndpointSettings.GetBinding(endpointConfigurationName), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
        }

        public GreatAgServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(EndpointSettings.GetBinding(endpointConfigurationName), remoteAddress)
        {
        }

        public GreatAgServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInsuredCropsResponse1 GreatAgService.GetInsuredCrops(GetInsuredCropsRequest1 request)
        {
            return base.Channel.GetInsuredCrops(request);
        }

        public GetInsuredCropsResponse GetInsuredCrops(GetInsuredCropsRequest GetInsuredCropsRequest)
        {

            GetInsuredCropsRequest1 inValue = new GetInsuredCropsRequest1();
            inValue.GetInsuredCropsRequest = GetInsuredCropsRequest;
            GetInsuredCropsResponse1 retVal = ((GreatAgService)(this)).GetInsuredCrops(inValue);
            return retVal.GetInsuredCropsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubmitPlantingDataResponse1 GreatAgService.SubmitPlantingData(SubmitPlantingDataRequest1 request)
        {
            return base.Channel.SubmitPlantingData(request);
        }

        public SubmitPlantingDataResponse SubmitPlantingData(SubmitPlantingDataRequest SubmitPlantingDataRequest)
        {
            SubmitPlantingDataRequest1 inValue = new SubmitPlantingDataRequest1();
            inValue.SubmitPlantingDataRequest = SubmitPlantingDataRequest;
            SubmitPlantingDataResponse1 retVal = ((GreatAgService)(this)).SubmitPlantingData(inValue);
            return retVal.SubmitPlantingDataResponse;
        }

        public IFwCrop[] Query(IFwAccount account, int year)
        {
            IFwCrop[] _Crops = null;
            try
            {
                _Crops = Query((Credentials)account, year);
            }
            catch (System.ServiceModel.FaultException<ValidationFault> ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.GreatAg.Query]", ex.ToString());

                FwValidationFault fault = ex.Detail.CopyValues<FwValidationFault>();
                throw new System.ServiceModel.FaultException<FwValidationFault>(fault, ex.Reason, ex.Code, ex.Action);
            }
            catch (System.ServiceModel.FaultException<SystemFault> ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.GreatAg.Query]", ex.ToString());

                FwSystemFault fault = ex.Detail.CopyValues<FwSystemFault>();
                throw new System.ServiceModel.FaultException<FwSystemFault>(fault, ex.Reason, ex.Code, ex.Action);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.GreatAg.Query]", ex.ToString());
                throw new System.Exception("General exception thrown.", ex);
            }
            return _Crops;
        }

        protected Crop[] Query(Credentials credentials, int year)
        {
            GetInsuredCropsRequest request = new GetInsuredCropsRequest()
            {
                Credentials = credentials,
                HarvestYear = year
            };

            GetInsuredCropsResponse response = this.GetInsuredCrops(request);
            return response.Crops;
        }

        public int Submit(IFwAccount account, IFwPlantingPolygon[] plantingPolygons, out string responseMessage)
        {
            int responseCode = 0;

            try
            {
                PlantingPolygon[] tmpPolygons = FwData.CopyValueArray<PlantingPolygon, IFwPlantingPolygon>(plantingPolygons);

                responseCode = Submit((Credentials)account, tmpPolygons, out responseMessage);
            }
            catch (System.ServiceModel.FaultException<ValidationFault> ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.GreatAg.Submit]", ex.ToString());

                FwValidationFault fault = ex.Detail.CopyValues<FwValidationFault>();
                throw new System.ServiceModel.FaultException<FwValidationFault>(fault, ex.Reason, ex.Code, ex.Action);
            }
            catch (System.ServiceModel.FaultException<SystemFault> ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.GreatAg.Submit]", ex.ToString());

                FwSystemFault fault = ex.Detail.CopyValues<FwSystemFault>();
                throw new System.ServiceModel.FaultException<FwSystemFault>(fault, ex.Reason, ex.Code, ex.Action);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debugger.Log(0, "[Cis.GreatAg.Submit]", ex.ToString());
                throw new System.Exception("General exception thrown.", ex);
            }
            
            return responseCode;
        }

        protected int Submit(Credentials credentials, PlantingPolygon[] plantingPolygons, out string responseMessage)
        {
            responseMessage = string.Empty;

            SubmitPlantingDataRequest request = new SubmitPlantingDataRequest
            {
                Credentials = credentials,
                PlantingPolygons = plantingPolygons
            };

            var response = SubmitPlantingData(request);
            responseMessage = response.ResponseMessage;
            return response.responseCode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class GetInsuredCropsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Crop[] cropsField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public Crop[] crops {
            get {
                return this.cropsField;
            }
            set {
                this.cropsField = value;
                this.RaisePropertyChanged("crops");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Crop[] Crops
        {
            get
            {
                return this.crops;
            }
            set
            {
                this.crops = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class SubmitPlantingDataRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PlantingPolygon[] plantingPolygonsField;
        
        private Credentials credentialsField;
        
        private int parentRidField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public PlantingPolygon[] plantingPolygons {
            get {
                return this.plantingPolygonsField;
            }
            set {
                this.plantingPolygonsField = value;
                this.RaisePropertyChanged("plantingPolygons");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Credentials credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
                this.RaisePropertyChanged("credentials");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int parentRid {
            get {
                return this.parentRidField;
            }
            set {
                this.parentRidField = value;
                this.RaisePropertyChanged("parentRid");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Credentials Credentials
        {
            get
            {
                return this.credentials;
            }
            set
            {
                this.credentials = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PlantingPolygon[] PlantingPolygons
        {
            get
            {
                return this.plantingPolygons;
            }
            set
            {
                this.plantingPolygons = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class SubmitPlantingDataResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int responseCodeField;
        
        private bool responseCodeFieldSpecified;
        
        private string responseMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int responseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
                this.RaisePropertyChanged("responseCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool responseCodeSpecified {
            get {
                return this.responseCodeFieldSpecified;
            }
            set {
                this.responseCodeFieldSpecified = value;
                this.RaisePropertyChanged("responseCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string responseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
                this.RaisePropertyChanged("responseMessage");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int ResponseCode
        {
            get
            {
                return this.responseCode;
            }
            set
            {
                this.responseCode = value;
                this.responseCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ResponseMessage
        {
            get
            {
                return this.responseMessage;
            }
            set
            {
                this.responseMessage = value;
            }
        }
    }
}

namespace VarioDoc.VarioDocService {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.connections.variodoc.centersight.net/")]
    public enum state {
        
        /// <remarks/>
        STATE_QUEUED,
        
        /// <remarks/>
        STATE_FAILED,
        
        /// <remarks/>
        STATE_PROCESSING,
        
        /// <remarks/>
        STATE_DONE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.connections.variodoc.centersight.net/", ConfigurationName="VarioDocService.IVarioDoc")]
    public interface IVarioDoc {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.sendJobAllResponse sendJobAll(VarioDoc.VarioDocService.sendJobAll request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.getResultsResponse getResults(VarioDoc.VarioDocService.getResults request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.deleteResultsResponse deleteResults(VarioDoc.VarioDocService.deleteResults request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.getTractorsResponse getTractors(VarioDoc.VarioDocService.getTractors request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.checkAuthenticationResponse checkAuthentication(VarioDoc.VarioDocService.checkAuthentication request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.cancelJobResponse cancelJob(VarioDoc.VarioDocService.cancelJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.sendJobResponse sendJob(VarioDoc.VarioDocService.sendJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VarioDoc.VarioDocService.getJobStateResponse getJobState(VarioDoc.VarioDocService.getJobState request);
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VarioDocClient : System.ServiceModel.ClientBase<VarioDoc.VarioDocService.IVarioDoc>, VarioDoc.VarioDocService.IVarioDoc {
        
        public VarioDocClient() {
        }
        
        public VarioDocClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VarioDocClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VarioDocClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VarioDocClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.sendJobAllResponse VarioDoc.VarioDocService.IVarioDoc.sendJobAll(VarioDoc.VarioDocService.sendJobAll request) {
            return base.Channel.sendJobAll(request);
        }
        
        public VarioDoc.VarioDocService.transferResult sendJobAll(VarioDoc.VarioDocService.authentication auth, VarioDoc.VarioDocService.job job) {
            VarioDoc.VarioDocService.sendJobAll inValue = new VarioDoc.VarioDocService.sendJobAll();
            inValue.auth = auth;
            inValue.job = job;
            VarioDoc.VarioDocService.sendJobAllResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).sendJobAll(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.getResultsResponse VarioDoc.VarioDocService.IVarioDoc.getResults(VarioDoc.VarioDocService.getResults request) {
            return base.Channel.getResults(request);
        }
        
        public VarioDoc.VarioDocService.job[] getResults(VarioDoc.VarioDocService.authentication auth) {
            VarioDoc.VarioDocService.getResults inValue = new VarioDoc.VarioDocService.getResults();
            inValue.auth = auth;
            VarioDoc.VarioDocService.getResultsResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).getResults(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.deleteResultsResponse VarioDoc.VarioDocService.IVarioDoc.deleteResults(VarioDoc.VarioDocService.deleteResults request) {
            return base.Channel.deleteResults(request);
        }
        
        public int deleteResults(VarioDoc.VarioDocService.authentication auth, string[] id) {
            VarioDoc.VarioDocService.deleteResults inValue = new VarioDoc.VarioDocService.deleteResults();
            inValue.auth = auth;
            inValue.id = id;
            VarioDoc.VarioDocService.deleteResultsResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).deleteResults(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.getTractorsResponse VarioDoc.VarioDocService.IVarioDoc.getTractors(VarioDoc.VarioDocService.getTractors request) {
            return base.Channel.getTractors(request);
        }
        
        public VarioDoc.VarioDocService.tractorInfo[] getTractors(VarioDoc.VarioDocService.authentication auth) {
            VarioDoc.VarioDocService.getTractors inValue = new VarioDoc.VarioDocService.getTractors();
            inValue.auth = auth;
            VarioDoc.VarioDocService.getTractorsResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).getTractors(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.checkAuthenticationResponse VarioDoc.VarioDocService.IVarioDoc.checkAuthentication(VarioDoc.VarioDocService.checkAuthentication request) {
            return base.Channel.checkAuthentication(request);
        }
        
        public bool checkAuthentication(VarioDoc.VarioDocService.authentication auth) {
            VarioDoc.VarioDocService.checkAuthentication inValue = new VarioDoc.VarioDocService.checkAuthentication();
            inValue.auth = auth;
            VarioDoc.VarioDocService.checkAuthenticationResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).checkAuthentication(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.cancelJobResponse VarioDoc.VarioDocService.IVarioDoc.cancelJob(VarioDoc.VarioDocService.cancelJob request) {
            return base.Channel.cancelJob(request);
        }
        
        public int cancelJob(VarioDoc.VarioDocService.authentication auth, string id) {
            VarioDoc.VarioDocService.cancelJob inValue = new VarioDoc.VarioDocService.cancelJob();
            inValue.auth = auth;
            inValue.id = id;
            VarioDoc.VarioDocService.cancelJobResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).cancelJob(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.sendJobResponse VarioDoc.VarioDocService.IVarioDoc.sendJob(VarioDoc.VarioDocService.sendJob request) {
            return base.Channel.sendJob(request);
        }
        
        public VarioDoc.VarioDocService.transferResult sendJob(VarioDoc.VarioDocService.authentication auth, VarioDoc.VarioDocService.job job, string[] target) {
            VarioDoc.VarioDocService.sendJob inValue = new VarioDoc.VarioDocService.sendJob();
            inValue.auth = auth;
            inValue.job = job;
            inValue.target = target;
            VarioDoc.VarioDocService.sendJobResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).sendJob(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VarioDoc.VarioDocService.getJobStateResponse VarioDoc.VarioDocService.IVarioDoc.getJobState(VarioDoc.VarioDocService.getJobState request) {
            return base.Channel.getJobState(request);
        }
        
        public VarioDoc.VarioDocService.transferState[] getJobState(VarioDoc.VarioDocService.authentication auth, string id) {
            VarioDoc.VarioDocService.getJobState inValue = new VarioDoc.VarioDocService.getJobState();
            inValue.auth = auth;
            inValue.id = id;
            VarioDoc.VarioDocService.getJobStateResponse retVal = ((VarioDoc.VarioDocService.IVarioDoc)(this)).getJobState(inValue);
            return retVal.@return;
        }
    }
}

namespace Brimeto.JaldaVik.VarioDoc.Service.VarioDocService {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VarioDocClient : System.ServiceModel.ClientBase<VarioDocService.IVarioDoc>, VarioDocService.IVarioDoc {
        
        public VarioDocClient() {
        }
        
        public VarioDocClient(string endpointConfigurationName) : 
                base(EndpointSettings.GetBinding(endpointConfigurationName), EndpointSettings.GetAddress(endpointConfigurationName)) {
        }
        
        public VarioDocClient(string endpointConfigurationName, string remoteAddress) : 
                base(EndpointSettings.GetBinding(endpointConfigurationName), new EndpointAddress(remoteAddress)) {
        }
        
        public VarioDocClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(EndpointSettings.GetBinding(endpointConfigurationName), remoteAddress) {
        }
        
        public VarioDocClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.sendJobAllResponse VarioDocService.IVarioDoc.sendJobAll(VarioDocService.sendJobAll request) {
            return base.Channel.sendJobAll(request);
        }
        
        public VarioDocService.transferResult sendJobAll(VarioDocService.authentication auth, VarioDocService.job job) {
            VarioDocService.sendJobAll inValue = new VarioDocService.sendJobAll();
            inValue.auth = auth;
            inValue.job = job;
            VarioDocService.sendJobAllResponse retVal = ((VarioDocService.IVarioDoc)(this)).sendJobAll(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.getResultsResponse VarioDocService.IVarioDoc.getResults(VarioDocService.getResults request) {
            return base.Channel.getResults(request);
        }
        
        public VarioDocService.job[] getResults(VarioDocService.authentication auth) {
            VarioDocService.getResults inValue = new VarioDocService.getResults();
            inValue.auth = auth;
            VarioDocService.getResultsResponse retVal = ((VarioDocService.IVarioDoc)(this)).getResults(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.deleteResultsResponse VarioDocService.IVarioDoc.deleteResults(VarioDocService.deleteResults request) {
            return base.Channel.deleteResults(request);
        }
        
        public int deleteResults(VarioDocService.authentication auth, string[] id) {
            VarioDocService.deleteResults inValue = new VarioDocService.deleteResults();
            inValue.auth = auth;
            inValue.id = id;
            VarioDocService.deleteResultsResponse retVal = ((VarioDocService.IVarioDoc)(this)).deleteResults(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.getTractorsResponse VarioDocService.IVarioDoc.getTractors(VarioDocService.getTractors request) {
            return base.Channel.getTractors(request);
        }
        
        public VarioDocService.tractorInfo[] getTractors(VarioDocService.authentication auth) {
            VarioDocService.getTractors inValue = new VarioDocService.getTractors();
            inValue.auth = auth;
            VarioDocService.getTractorsResponse retVal = ((VarioDocService.IVarioDoc)(this)).getTractors(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.checkAuthenticationResponse VarioDocService.IVarioDoc.checkAuthentication(VarioDocService.checkAuthentication request) {
            return base.Channel.checkAuthentication(request);
        }
        
        public bool checkAuthentication(VarioDocService.authentication auth) {
            VarioDocService.checkAuthentication inValue = new VarioDocService.checkAuthentication();
            inValue.auth = auth;
            VarioDocService.checkAuthenticationResponse retVal = ((VarioDocService.IVarioDoc)(this)).checkAuthentication(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.cancelJobResponse VarioDocService.IVarioDoc.cancelJob(VarioDocService.cancelJob request) {
            return base.Channel.cancelJob(request);
        }
        
        public int cancelJob(VarioDocService.authentication auth, string id) {
            VarioDocService.cancelJob inValue = new VarioDocService.cancelJob();
            inValue.auth = auth;
            inValue.id = id;
            VarioDocService.cancelJobResponse retVal = ((VarioDocService.IVarioDoc)(this)).cancelJob(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.sendJobResponse VarioDocService.IVarioDoc.sendJob(VarioDocService.sendJob request) {
            return base.Channel.sendJob(request);
        }
        
        public VarioDocService.transferResult sendJob(VarioDocService.authentication auth, VarioDocService.job job, string[] target) {
            VarioDocService.sendJob inValue = new VarioDocService.sendJob();
            inValue.auth = auth;
            inValue.job = job;
            inValue.target = target;
            VarioDocService.sendJobResponse retVal = ((VarioDocService.IVarioDoc)(this)).sendJob(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VarioDocService.getJobStateResponse VarioDocService.IVarioDoc.getJobState(VarioDocService.getJobState request) {
            return base.Channel.getJobState(request);
        }

        public VarioDocService.transferState[] getJobState(VarioDocService.authentication auth, string id) {
            VarioDocService.getJobState inValue = new VarioDocService.getJobState();
            inValue.auth = auth;
            inValue.id = id;
            VarioDocService.getJobStateResponse retVal = ((VarioDocService.IVarioDoc)(this)).getJobState(inValue);
            return retVal.@return;
        }

        public VarioDocClient(int endpointEnum) : this(GetEndpointString(endpointEnum))
        {
        }

        public static string GetEndpointString(int endpointEnum)
        {
            string retVal = string.Empty;

            switch (endpointEnum)
            {
                case 0:
                    retVal = "VarioDocService_Basic";
                    break;
                case 1:
                    retVal = "VarioDocService_Pro";
                    break;
                default:
                    throw new Exception("Invalid VarioDoc service type.");
            }

            return retVal;
        }

        public int fwCancelJob(authentication auth, string jobId)
        {
            Logging.LogCancelJobRequest(auth, jobId);
            int retVal = this.cancelJob(auth, jobId);
            Logging.LogCancelJobResponse(retVal);
            return retVal;
        }

        public bool fwCheckAuthentication(authentication auth)
        {
            Logging.LogCheckAuthenticationRequest(auth);
            bool retVal = this.checkAuthentication(auth);
            Logging.LogCheckAuthenticationResponse(retVal);
            return retVal;
        }

        public int fwDeleteResults(authentication auth, string[] jobIds)
        {
            Logging.LogDeleteResultsRequest(auth, jobIds);
            int retVal = this.deleteResults(auth, jobIds);
            Logging.LogDeleteResultsResponse(retVal);
            return retVal;
        }

        public transferState[] fwGetJobState(authentication auth, string jobId)
        {
            Logging.LogGetJobStateRequest(auth, jobId);
            transferState[] retVal = this.getJobState(auth, jobId);
            Logging.LogGetJobStateResponse(retVal);
            return retVal;
        }

        public tractorInfo[] fwGetTractors(authentication auth)
        {
            Logging.LogGetTractorsRequest(auth);
            tractorInfo[] retVal = this.getTractors(auth);
            Logging.LogGetTractorsResponse(retVal);
            return retVal;
        }

        public job[] fwGetResults(authentication auth)
        {
            Logging.LogGetResultsRequest(auth);
            job[] retVal = this.getResults(auth);
            Logging.LogGetResultsResponse(retVal);
            return retVal;
        }

        public transferResult fwSendJob(authentication auth, job job, string[] tractorIds)
        {
            Logging.LogSendJobRequest(auth, job, tractorIds);
            transferResult retVal = this.sendJob(auth, job, tractorIds);

            if (retVal != null)
            {
                Logging.LogSendJobResponse(retVal);
            }

            return retVal;
        }

        public transferResult fwSendJobAll(authentication auth, job job)
        {
            Logging.LogSendJobAllRequest(auth, job);
            transferResult retVal = this.sendJobAll(auth, job);
            Logging.LogSendJobAllResponse(retVal);
            return retVal;
        }
    }
}

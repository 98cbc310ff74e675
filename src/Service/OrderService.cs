namespace JSON.GTA.Logistics.SFHaiWai.Service
{
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://soap.coms.service.main.sf.com/", ConfigurationName="Service.OrderService")]
    public interface OrderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        modifyResponse modify(modify request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        addResponse add(add request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        cancelResponse cancel(cancel request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        queryResponse query(query request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        releaseResponse release(release request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class OrderServiceClient : System.ServiceModel.ClientBase<OrderService>, OrderService {
        
        public OrderServiceClient() {
        }
        
        public OrderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OrderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        modifyResponse OrderService.modify(modify request) {
            return base.Channel.modify(request);
        }
        
        public string modify(string xml) {
            modify inValue = new modify();
            inValue.Body = new modifyBody();
            inValue.Body.xml = xml;
            modifyResponse retVal = ((OrderService)(this)).modify(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addResponse OrderService.add(add request) {
            return base.Channel.add(request);
        }
        
        public string add(string xml) {
            add inValue = new add();
            inValue.Body = new addBody();
            inValue.Body.xml = xml;
            addResponse retVal = ((OrderService)(this)).add(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelResponse OrderService.cancel(cancel request) {
            return base.Channel.cancel(request);
        }
        
        public string cancel(string xml) {
            cancel inValue = new cancel();
            inValue.Body = new cancelBody();
            inValue.Body.xml = xml;
            cancelResponse retVal = ((OrderService)(this)).cancel(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        queryResponse OrderService.query(query request) {
            return base.Channel.query(request);
        }
        
        public string query(string xml) {
            query inValue = new query();
            inValue.Body = new queryBody();
            inValue.Body.xml = xml;
            queryResponse retVal = ((OrderService)(this)).query(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        releaseResponse OrderService.release(release request) {
            return base.Channel.release(request);
        }
        
        public string release(string xml) {
            release inValue = new release();
            inValue.Body = new releaseBody();
            inValue.Body.xml = xml;
            releaseResponse retVal = ((OrderService)(this)).release(inValue);
            return retVal.Body.@return;
        }
    }
}

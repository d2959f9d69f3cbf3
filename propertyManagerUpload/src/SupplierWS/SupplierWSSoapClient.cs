/*
 * Gives callers a WCF ClientBase channel to the SupplierWSSoap contract, built from a binding and
 * endpoint address they supply.
 */
namespace propertyManagerUpload.SupplierWS {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SupplierWSSoapClient : System.ServiceModel.ClientBase<SupplierWSSoap> {
        
        public SupplierWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
    }
}

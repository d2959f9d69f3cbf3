/*
 * Provides a WCF client for the ContentWSSoap contract, built only from an explicit binding and
 * endpoint address.
 */
namespace propertyManagerUpload.ContentWS {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ContentWSSoapClient : System.ServiceModel.ClientBase<ContentWSSoap> {
        
        public ContentWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
    }
}

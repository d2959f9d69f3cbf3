/*
 * Typed WCF client for the upload SOAP service: each method forwards one call through the channel
 * that ClientBase builds from the binding and endpoint address passed to the constructor, so one
 * client instance carries all three calls.
 */
namespace propertyManagerUpload.UploadWS {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UploadWSSoapClient : System.ServiceModel.ClientBase<UploadWSSoap> {
        
        public UploadWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void CancelUpload(System.Guid uploadId) {
            base.Channel.CancelUpload(uploadId);
        }
        
        /// <summary>
        /// The header and chunk calls wrap their argument in a request message object before
        /// sending it, while CancelUpload passes its Guid straight through.
        /// </summary>
        public void SendSupplierModelHeader(SupplierModelHeaderData header) {
            SendSupplierModelHeaderRequest inValue = new SendSupplierModelHeaderRequest();
            inValue.header = header;
            base.Channel.SendSupplierModelHeader(inValue);
        }
        
        public void SendDataChunk(ChunkData chunk) {
            SendDataChunkRequest inValue = new SendDataChunkRequest();
            inValue.chunk = chunk;
            base.Channel.SendDataChunk(inValue);
        }
    }
}

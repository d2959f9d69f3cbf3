/*
 * Defines the SOAP bodies for the UploadWSSoap operations. A wrapped contract puts its members
 * inside one element named by WrapperName. An IsWrapped=false contract writes its members straight
 * into the body with no enclosing element. The contracts with no body members therefore give
 * either an empty wrapper element or an empty body.
 */
namespace propertyManagerUpload.UploadWS {
    // Message contracts of UploadWSSoap that came with no file. The two the upload worker sends
    // carry their data; the others are only named in the interface. The wrapper and parameter
    // elements take the service contract's namespace.
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSupplierModelHeader", IsWrapped=true)]
    public partial class SendSupplierModelHeaderRequest {
        
        /// <summary>
        /// The supplier model header is written as the first child of the SendSupplierModelHeader
        /// wrapper, and Order=0 fixes that position. The element takes the field's name, header,
        /// because no Name is given.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Order=0)]
        public SupplierModelHeaderData header;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSupplierModelHeaderResponse", IsWrapped=true)]
    public partial class SendSupplierModelHeaderResponse { }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendDataChunk", IsWrapped=true)]
    public partial class SendDataChunkRequest {
        
        /// <summary>
        /// Each SendDataChunk call carries one ChunkData inside its wrapper. The matching response
        /// contract has no members, so the reply returns no data, only the call completing without
        /// a fault.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Order=0)]
        public ChunkData chunk;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendDataChunkResponse", IsWrapped=true)]
    public partial class SendDataChunkResponse { }
    
    public partial class SendBlockHeaderRequestBody { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendBlockHeaderResponse { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendLibraryFeatureHeaderRequest { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendLibraryFeatureHeaderResponse { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendMacroHeaderRequest { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendMacroHeaderResponse { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendModelHeaderRequest { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendModelHeaderResponse { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendModelChunkRequest { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendModelChunkResponse { }
}

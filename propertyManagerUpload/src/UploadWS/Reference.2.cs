namespace propertyManagerUpload.UploadWS {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eLanguage", Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eLanguage {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Base,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chinese,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChineseSimplified,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Czech,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Danish,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dutch,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UKEnglish,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        English,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        French,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        German,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hungarian,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Italian,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Japanese,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Korean,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Polish,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Russian,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spanish,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Swedish,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eMacroProgrammingLanguage", Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eMacroProgrammingLanguage {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CPlusPlus,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CSharp,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VB,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VBNet,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SW_VBA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadMessageType", Namespace="http://www.3dcontentcentral.com/Content")]
    public enum UploadMessageType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BlockChunk,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BlockHeader,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LibraryFeatureChunk,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LibraryFeatureHeader,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MacroChunk,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MacroHeader,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelChunk,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelHeader,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupplierModelChunk,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupplierModelHeader,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.3dcontentcentral.com/Content", ConfigurationName="propertyManagerUpload.UploadWS.UploadWSSoap")]
    public interface UploadWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/CancelUpload", ReplyAction="*")]
        void CancelUpload(System.Guid uploadId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSolidWorksDocumentTypes", ReplyAction="*")]
        GetSolidWorksDocumentTypesResponse GetSolidWorksDocumentTypes(GetSolidWorksDocumentTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMacroProgrammingLanguages", ReplyAction="*")]
        GetMacroProgrammingLanguagesResponse GetMacroProgrammingLanguages(GetMacroProgrammingLanguagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMacroTextLanguages", ReplyAction="*")]
        GetMacroTextLanguagesResponse GetMacroTextLanguages(GetMacroTextLanguagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSolidWorksVersions", ReplyAction="*")]
        GetSolidWorksVersionsResponse GetSolidWorksVersions(GetSolidWorksVersionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendBlockHeader", ReplyAction="*")]
        SendBlockHeaderResponse SendBlockHeader(SendBlockHeaderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendLibraryFeatureHeader", ReplyAction="*")]
        SendLibraryFeatureHeaderResponse SendLibraryFeatureHeader(SendLibraryFeatureHeaderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendMacroHeader", ReplyAction="*")]
        SendMacroHeaderResponse SendMacroHeader(SendMacroHeaderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendModelHeader", ReplyAction="*")]
        SendModelHeaderResponse SendModelHeader(SendModelHeaderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendSupplierModelHeader", ReplyAction="*")]
        SendSupplierModelHeaderResponse SendSupplierModelHeader(SendSupplierModelHeaderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendDataChunk", ReplyAction="*")]
        SendDataChunkResponse SendDataChunk(SendDataChunkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SendModelChunk", ReplyAction="*")]
        SendModelChunkResponse SendModelChunk(SendModelChunkRequest request);
    }
}

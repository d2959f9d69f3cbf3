namespace propertyManagerUpload.UploadWS {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModelHeaderData", Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    public partial class ModelHeaderData : object, System.Runtime.Serialization.IExtensibleDataObject {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CategoryField;
        
        private int CategoryIdField;
        
        private int ChunkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupField;
        
        private int GroupIdField;
        
        private System.Guid MessageIdField;
        
        private UploadMessageType MessageTypeField;
        
        private int ModelSizeField;
        
        private int NumChunksField;
        
        private System.DateTime SendersTimeStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TagsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
        private eLanguage UserLanguageField;
        
        private System.Guid UploadIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VendorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VendorPartNumberField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Category {
            get {
                return this.CategoryField;
            }
            set {
                this.CategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int CategoryId {
            get {
                return this.CategoryIdField;
            }
            set {
                this.CategoryIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int Chunk {
            get {
                return this.ChunkField;
            }
            set {
                this.ChunkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                this.MessageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UploadMessageType MessageType {
            get {
                return this.MessageTypeField;
            }
            set {
                this.MessageTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int ModelSize {
            get {
                return this.ModelSizeField;
            }
            set {
                this.ModelSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int NumChunks {
            get {
                return this.NumChunksField;
            }
            set {
                this.NumChunksField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime SendersTimeStamp {
            get {
                return this.SendersTimeStampField;
            }
            set {
                this.SendersTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string Tags {
            get {
                return this.TagsField;
            }
            set {
                this.TagsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                this.TitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public eLanguage UserLanguage {
            get {
                return this.UserLanguageField;
            }
            set {
                this.UserLanguageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UploadId {
            get {
                return this.UploadIdField;
            }
            set {
                this.UploadIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string VendorName {
            get {
                return this.VendorNameField;
            }
            set {
                this.VendorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string VendorPartNumber {
            get {
                return this.VendorPartNumberField;
            }
            set {
                this.VendorPartNumberField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SupplierModelHeaderData", Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    public partial class SupplierModelHeaderData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ChunkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArrayOfString DatasheetFilesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DrawingFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeywordsField;
        
        private System.Guid MessageIdField;
        
        private UploadMessageType MessageTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArrayOfBoolean OverwriteDatasheetsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartNumberField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PreviewImageFileField;

        private int SupplierIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplierModelIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplierNameField;
        
        private System.Guid SessionIdField;
        
        private System.DateTime SendersTimeStampField;
        
        private int ModelSizeField;
        
        private int NumChunksField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TagsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
        private eLanguage UserLanguageField;
        
        private System.Guid UploadIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int Chunk {
            get {
                return this.ChunkField;
            }
            set {
                this.ChunkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                this.DisplayNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public ArrayOfString DatasheetFiles {
            get {
                return this.DatasheetFilesField;
            }
            set {
                this.DatasheetFilesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string DrawingFile {
            get {
                return this.DrawingFileField;
            }
            set {
                this.DrawingFileField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string Keywords {
            get {
                return this.KeywordsField;
            }
            set {
                this.KeywordsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                this.MessageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UploadMessageType MessageType {
            get {
                return this.MessageTypeField;
            }
            set {
                this.MessageTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public ArrayOfBoolean OverwriteDatasheets {
            get {
                return this.OverwriteDatasheetsField;
            }
            set {
                this.OverwriteDatasheetsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string PartNumber {
            get {
                return this.PartNumberField;
            }
            set {
                this.PartNumberField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string PreviewImageFile {
            get {
                return this.PreviewImageFileField;
            }
            set {
                this.PreviewImageFileField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int SupplierId {
            get {
                return this.SupplierIdField;
            }
            set {
                this.SupplierIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string SupplierModelId {
            get {
                return this.SupplierModelIdField;
            }
            set {
                this.SupplierModelIdField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string SupplierName {
            get {
                return this.SupplierNameField;
            }
            set {
                this.SupplierNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                this.SessionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime SendersTimeStamp {
            get {
                return this.SendersTimeStampField;
            }
            set {
                this.SendersTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int ModelSize {
            get {
                return this.ModelSizeField;
            }
            set {
                this.ModelSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int NumChunks {
            get {
                return this.NumChunksField;
            }
            set {
                this.NumChunksField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string Tags {
            get {
                return this.TagsField;
            }
            set {
                this.TagsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                this.TitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public eLanguage UserLanguage {
            get {
                return this.UserLanguageField;
            }
            set {
                this.UserLanguageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid UploadId {
            get {
                return this.UploadIdField;
            }
            set {
                this.UploadIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.3dcontentcentral.com/Content", ItemName="string")]
    [System.SerializableAttribute()]
    public class ArrayOfString : System.Collections.ObjectModel.ObservableCollection<string> {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfBoolean", Namespace="http://www.3dcontentcentral.com/Content", ItemName="boolean")]
    [System.SerializableAttribute()]
    public class ArrayOfBoolean : System.Collections.ObjectModel.ObservableCollection<bool> {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChunkData", Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    public partial class ChunkData : object, System.Runtime.Serialization.IExtensibleDataObject {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] DataField;
        
        private int ChunkField;
        
        private System.Guid MessageIdField;
        
        private UploadMessageType MessageTypeField;
        
        private int NumChunksField;
        
        private System.DateTime SendersTimeStampField;
        
        private System.Guid UploadIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public byte[] Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int Chunk {
            get {
                return this.ChunkField;
            }
            set {
                this.ChunkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                this.MessageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UploadMessageType MessageType {
            get {
                return this.MessageTypeField;
            }
            set {
                this.MessageTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int NumChunks {
            get {
                return this.NumChunksField;
            }
            set {
                this.NumChunksField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime SendersTimeStamp {
            get {
                return this.SendersTimeStampField;
            }
            set {
                this.SendersTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UploadId {
            get {
                return this.UploadIdField;
            }
            set {
                this.UploadIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModelChunkData", Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    public partial class ModelChunkData : object, System.Runtime.Serialization.IExtensibleDataObject {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] ModelDataField;
        
        private int ChunkField;
        
        private System.Guid MessageIdField;
        
        private UploadMessageType MessageTypeField;
        
        private int NumChunksField;
        
        private System.DateTime SendersTimeStampField;
        
        private System.Guid UploadIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public byte[] ModelData {
            get {
                return this.ModelDataField;
            }
            set {
                this.ModelDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int Chunk {
            get {
                return this.ChunkField;
            }
            set {
                this.ChunkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                this.MessageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UploadMessageType MessageType {
            get {
                return this.MessageTypeField;
            }
            set {
                this.MessageTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int NumChunks {
            get {
                return this.NumChunksField;
            }
            set {
                this.NumChunksField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime SendersTimeStamp {
            get {
                return this.SendersTimeStampField;
            }
            set {
                this.SendersTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UploadId {
            get {
                return this.UploadIdField;
            }
            set {
                this.UploadIdField = value;
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSolidWorksDocumentTypesRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksDocumentTypes", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesRequestBody Body;
        
        public GetSolidWorksDocumentTypesRequest() {
        }
        
        public GetSolidWorksDocumentTypesRequest(propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetSolidWorksDocumentTypesRequestBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
        
        public GetSolidWorksDocumentTypesRequestBody() {
        }
        
        public GetSolidWorksDocumentTypesRequestBody(eLanguage language) {
            this.language = language;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSolidWorksDocumentTypesResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksDocumentTypesResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesResponseBody Body;
        
        public GetSolidWorksDocumentTypesResponse() {
        }
        
        public GetSolidWorksDocumentTypesResponse(propertyManagerUpload.UploadWS.GetSolidWorksDocumentTypesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetSolidWorksDocumentTypesResponseBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetSolidWorksDocumentTypesResult;
        
        public GetSolidWorksDocumentTypesResponseBody() {
        }
        
        public GetSolidWorksDocumentTypesResponseBody(System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetSolidWorksDocumentTypesResult) {
            this.GetSolidWorksDocumentTypesResult = GetSolidWorksDocumentTypesResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMacroProgrammingLanguagesRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroProgrammingLanguages", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesRequestBody Body;
        
        public GetMacroProgrammingLanguagesRequest() {
        }
        
        public GetMacroProgrammingLanguagesRequest(propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetMacroProgrammingLanguagesRequestBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
        
        public GetMacroProgrammingLanguagesRequestBody() {
        }
        
        public GetMacroProgrammingLanguagesRequestBody(eLanguage language) {
            this.language = language;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMacroProgrammingLanguagesResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroProgrammingLanguagesResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesResponseBody Body;
        
        public GetMacroProgrammingLanguagesResponse() {
        }
        
        public GetMacroProgrammingLanguagesResponse(propertyManagerUpload.UploadWS.GetMacroProgrammingLanguagesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetMacroProgrammingLanguagesResponseBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetMacroProgrammingLanguagesResult;
        
        public GetMacroProgrammingLanguagesResponseBody() {
        }
        
        public GetMacroProgrammingLanguagesResponseBody(System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetMacroProgrammingLanguagesResult) {
            this.GetMacroProgrammingLanguagesResult = GetMacroProgrammingLanguagesResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMacroTextLanguagesRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroTextLanguages", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetMacroTextLanguagesRequestBody Body;
        
        public GetMacroTextLanguagesRequest() {
        }
        
        public GetMacroTextLanguagesRequest(propertyManagerUpload.UploadWS.GetMacroTextLanguagesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetMacroTextLanguagesRequestBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
        
        public GetMacroTextLanguagesRequestBody() {
        }
        
        public GetMacroTextLanguagesRequestBody(eLanguage language) {
            this.language = language;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMacroTextLanguagesResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetMacroTextLanguagesResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetMacroTextLanguagesResponseBody Body;
        
        public GetMacroTextLanguagesResponse() {
        }
        
        public GetMacroTextLanguagesResponse(propertyManagerUpload.UploadWS.GetMacroTextLanguagesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetMacroTextLanguagesResponseBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetMacroTextLanguagesResult;
        
        public GetMacroTextLanguagesResponseBody() {
        }
        
        public GetMacroTextLanguagesResponseBody(System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetMacroTextLanguagesResult) {
            this.GetMacroTextLanguagesResult = GetMacroTextLanguagesResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSolidWorksVersionsRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksVersions", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetSolidWorksVersionsRequestBody Body;
        
        public GetSolidWorksVersionsRequest() {
        }
        
        public GetSolidWorksVersionsRequest(propertyManagerUpload.UploadWS.GetSolidWorksVersionsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetSolidWorksVersionsRequestBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public eLanguage language;
        
        public GetSolidWorksVersionsRequestBody() {
        }
        
        public GetSolidWorksVersionsRequestBody(eLanguage language) {
            this.language = language;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSolidWorksVersionsResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="GetSolidWorksVersionsResponse", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.GetSolidWorksVersionsResponseBody Body;
        
        public GetSolidWorksVersionsResponse() {
        }
        
        public GetSolidWorksVersionsResponse(propertyManagerUpload.UploadWS.GetSolidWorksVersionsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public partial class GetSolidWorksVersionsResponseBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetSolidWorksVersionsResult;
        
        public GetSolidWorksVersionsResponseBody() {
        }
        
        public GetSolidWorksVersionsResponseBody(System.Collections.ObjectModel.ObservableCollection<CodeValuePair> GetSolidWorksVersionsResult) {
            this.GetSolidWorksVersionsResult = GetSolidWorksVersionsResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendBlockHeaderRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="SendBlockHeader", Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public propertyManagerUpload.UploadWS.SendBlockHeaderRequestBody Body;
        
        public SendBlockHeaderRequest() {
        }
        
        public SendBlockHeaderRequest(propertyManagerUpload.UploadWS.SendBlockHeaderRequestBody Body) {
            this.Body = Body;
        }
    }
}

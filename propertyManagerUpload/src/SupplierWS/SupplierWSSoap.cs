namespace propertyManagerUpload.SupplierWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.3dcontentcentral.com/Content", ConfigurationName="propertyManagerUpload.SupplierWS.SupplierWSSoap")]
    public interface SupplierWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] datasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddModel(string sessionId, string uploadPath, int supplierId, string supplierName, string supplierModelId, string fileName, string displayName, string partNumber, string title, string description, string drawingFile, string previewImageFile, string keywords, string tags, string[] datasheetFiles, string userId, string userLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddUserToSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddUserToSupplier(string sessionId, string userName, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/AddUserToSupplierEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void AddUserToSupplierEx(string sessionId, string userName, int supplierId, eSupplierUserRole userRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/CreateSelfServiceSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        int CreateSelfServiceSupplier(string sessionId, ISelfServiceSupplier supplierInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void DeleteDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] datasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteListedModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] DeleteListedModels(string sessionId, ISupplierModelKey[] supplierModelKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DownloadListedModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] DownloadListedModels(out string downloadLink, string sessionId, ISupplierModelKey[] supplierModelKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteUserFromSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void DeleteUserFromSupplier(string sessionId, string userName, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EnableModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void EnableModel(string sessionId, int supplierId, string supplierModelId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/EnableSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void EnableSupplier(string sessionId, int supplierId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCertifiedModelBuilders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="userIds")]
        int[] GetCertifiedModelBuilders(out string[] userNames, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetListedModelsMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelMetadata[] GetListedModelsMetadata(string sessionId, ISupplierModelKey[] supplierModelKeys, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetListedModelsStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelStatus[] GetListedModelsStatus(string sessionId, ISupplierModelKey[] supplierModelKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMatchingModelsMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelMetadata[] GetMatchingModelsMetadata(string sessionId, int supplierId, ePublishedStatus publishedStatus, eWipStatus wipStatus, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetMatchingModelsStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelStatus[] GetMatchingModelsStatus(string sessionId, int supplierId, ePublishedStatus publishedStatus, eWipStatus wipStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsMetadataByPage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplierModelMetadata[] GetModelsMetadataByPage(out int numPages, out int contentCount, string sessionId, int supplierId, ePublishedStatus publishedStatus, eContentGridSortOption sortOption, eSortDirection sortDirection, eLanguage language, int pageNumber, int maxPageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetNewSuppliers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISelfServiceSupplier[] GetNewSuppliers(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSuppliersByUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISelfServiceSupplier[] GetSuppliersByUser(string sessionId, long userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISelfServiceSupplier GetSupplierInfo(string sessionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelIdsForFilenamePrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string[] GetSupplierModelIdsForFilenamePrefix(string sessionId, int supplierId, string prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelIdsForModelIdPrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string[] GetSupplierModelIdsForModelIdPrefix(string sessionId, int supplierId, string prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierModelIdsForPrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string[] GetSupplierModelIdsForPrefix(string sessionId, int supplierId, eModelSearchType searchType, string prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSuppliersForUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="supplierNames")]
        string[] GetSuppliersForUser(out string[] supplierDisplayNames, out int[] supplierIds, out eSupplierUserRole[] userRoles, string sessionId, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierViewsDownloadsForMonth", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="numberOfViews")]
        int GetSupplierViewsDownloadsForMonth(out int numberOfDownloads, string sessionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUserCertifiedModelBuilder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        bool GetUserCertifiedModelBuilder(string sessionId, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetUsersForSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="userIds")]
        long[] GetUsersForSupplier(out string[] userNames, out eSupplierUserRole[] userRoles, string sessionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RenameDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void RenameDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] oldDatasheetFilenames, string[] newDatasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ReorderDatasheets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void ReorderDatasheets(string sessionId, ISupplierModelKey supplierModelKey, string[] datasheetFilenames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/RequestNewKeyord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void RequestNewKeyord(string sessionId, int supplierId, string keyword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetModelsMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] SetModelsMetadata(string sessionId, ISupplierModelMetadata[] metadata, eLanguage language, string endUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetModelsOnline", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        SupplierModelError[] SetModelsOnline(string sessionId, ISupplierModelKey[] supplierModelKeys, bool[] online);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetSupplierLogo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void SetSupplierLogo(string sessionId, string supplierName, string uploadPath, string logoFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetUserCertifiedModelBuilder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void SetUserCertifiedModelBuilder(string sessionId, string userName, bool isCertifiedModelBuilder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SetUserSupplierRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void SetUserSupplierRole(string sessionId, string userName, int supplierId, eSupplierUserRole userRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/UpdateSelfServiceSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void UpdateSelfServiceSupplier(string sessionId, int supplierId, ISelfServiceSupplier supplierInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetJoinedSuppliers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        System.Data.DataSet GetJoinedSuppliers(string sessionId, bool requestedByUserOnly, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetTopDownloadedModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] GetTopDownloadedModels(out int numPages, out int modelCount, int pageNumber, int maxPageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/DeleteSupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        void DeleteSupplier(string sessionId, int supplierId);
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eContentGridSortOption {
        
        /// <remarks/>
        eContentGridSortOption_PartId,
        
        /// <remarks/>
        eContentGridSortOption_PartName,
        
        /// <remarks/>
        eContentGridSortOption_PublishStatus,
        
        /// <remarks/>
        eContentGridSortOption_ModelFileName,
        
        /// <remarks/>
        eContentGridSortOption_ModelDisplayName,
        
        /// <remarks/>
        eContentGridSortOption_Categories,
        
        /// <remarks/>
        eContentGridSortOption_Tags,
        
        /// <remarks/>
        eContentGridSortOption_Description,
        
        /// <remarks/>
        eContentGridSortOption_DrawingFile,
        
        /// <remarks/>
        eContentGridSortOption_DataSheetCount,
        
        /// <remarks/>
        eContentGridSortOption_ViewCount,
        
        /// <remarks/>
        eContentGridSortOption_DownloadCount,
        
        /// <remarks/>
        eContentGridSortOption_LastEditTime,
        
        /// <remarks/>
        eContentGridSortOption_LastEditBy,
        
        /// <remarks/>
        eContentGridSortOption_ModelHealth,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eDrawingAngleProjection {
        
        /// <remarks/>
        drawing1stAngleProjection,
        
        /// <remarks/>
        drawing3rdAngleProjection,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eErrorCodes {
        
        /// <remarks/>
        SUCCESS,
        
        /// <remarks/>
        ASSERTION_FAILED,
        
        /// <remarks/>
        AUTHENTICATION_FAILED,
        
        /// <remarks/>
        CACHE_CONCURRENCY_FAILURE,
        
        /// <remarks/>
        CACHED_FILE_NOT_FOUND,
        
        /// <remarks/>
        CASE_SHOULD_NEVER_OCCUR,
        
        /// <remarks/>
        CATALOG_NAME_MISSING,
        
        /// <remarks/>
        CATALOG_NOT_FOUND,
        
        /// <remarks/>
        CATEGORY_SUPPLIER_lIST_FAILED,
        
        /// <remarks/>
        CATIA_ERROR,
        
        /// <remarks/>
        CATIA_OBJECT_INSTANTIATION_FAILED,
        
        /// <remarks/>
        CHANGE_COMMENT_STATUS_FAILED,
        
        /// <remarks/>
        CONFIG_NAME_DUPLICATED,
        
        /// <remarks/>
        CONFIG_PARAM_NAME_DUPLICATED,
        
        /// <remarks/>
        CONFIG_NOT_SPECIFIED,
        
        /// <remarks/>
        CONFIG_UNKNOWN,
        
        /// <remarks/>
        CONFIG_INVALID,
        
        /// <remarks/>
        CONNECTION_FAILED,
        
        /// <remarks/>
        DATA_ACCESS_ERROR,
        
        /// <remarks/>
        DATASHEETS_RETRIEVAL_FAILED,
        
        /// <remarks/>
        DELETE_FAILED,
        
        /// <remarks/>
        DRAWING_DOES_NOT_EXIST,
        
        /// <remarks/>
        DRAWING_FILE_UNKNOWN,
        
        /// <remarks/>
        DRAWING_NOT_FOUND_FOR_CONFIG,
        
        /// <remarks/>
        EXTERNAL_PARAMETERS_MISSING,
        
        /// <remarks/>
        FILE_TYPE_INVALID,
        
        /// <remarks/>
        FORMAT_NOT_SPECIFIED,
        
        /// <remarks/>
        FORMAT_UNKNOWN,
        
        /// <remarks/>
        GET_ALL_COMMENTS_BY_DATE,
        
        /// <remarks/>
        GET_ALL_COMMENTS_TAKENOFFLINE_BY_DATE,
        
        /// <remarks/>
        GET_ALL_IC_REPORTS_BY_DATE,
        
        /// <remarks/>
        GET_INAPPROPRIATE_COMMENT_REASON_FAILED,
        
        /// <remarks/>
        INVALID_PS_SESSION_ID,
        
        /// <remarks/>
        LOGIN_TYPE_RETRIEVAL_FAILED,
        
        /// <remarks/>
        MODEL_ALL_INAPPROPRIATECOMMENT_RETRIEVAL_FAILED,
        
        /// <remarks/>
        MODEL_COMMENT_RETRIEVAL_FAILED,
        
        /// <remarks/>
        MODEL_DETAILS_ADDCOMMENT_FAILED,
        
        /// <remarks/>
        MODEL_DETAILS_RETRIEVAL_FAILED,
        
        /// <remarks/>
        MODEL_FILE_NOT_FOUND,
        
        /// <remarks/>
        MODEL_KEY_NOT_UNIQUE,
        
        /// <remarks/>
        MODEL_KEY_NOT_WELL_FORMED,
        
        /// <remarks/>
        MODEL_NAME_MISSING,
        
        /// <remarks/>
        MODEL_NOT_FOUND,
        
        /// <remarks/>
        MODEL_NOT_FOUND_FOR_CONFIG,
        
        /// <remarks/>
        MODEL_NOT_SPECIFIED,
        
        /// <remarks/>
        MODEL_PATH_COULD_NOT_BE_DETERMINED,
        
        /// <remarks/>
        MODEL_SINGLE_INAPPROPRIATECOMMENT_RETRIEVAL_FAILED,
        
        /// <remarks/>
        MODEL_SET_INAPPROPRIATECOMMENT_EVALUATEDSTATUS_FAILED,
        
        /// <remarks/>
        MODEL_TYPE_MISSING,
        
        /// <remarks/>
        PARAMETER_INVALID,
        
        /// <remarks/>
        PARAMETER_RETRIEVAL_FAILED,
        
        /// <remarks/>
        PARAMETER_VALUE_INVALID,
        
        /// <remarks/>
        PROPERTIES_RETRIEVAL_FAILED,
        
        /// <remarks/>
        REPORT_INAPPROPRIATE_COMMENT_FAILED,
        
        /// <remarks/>
        RULES_ENGINE_FAILED,
        
        /// <remarks/>
        SOLIDWORKS_ERROR,
        
        /// <remarks/>
        SOLIDWORKS_OBJECT_INSTANTIATION_FAILED,
        
        /// <remarks/>
        SQL_ERROR,
        
        /// <remarks/>
        SUPPLIER_FEATURED_SET_ERROR,
        
        /// <remarks/>
        SUPPLIER_INFO_RETRIEVAL_FAILED,
        
        /// <remarks/>
        TARGET_FILE_MISSING,
        
        /// <remarks/>
        VERSION_UNKNOWN,
        
        /// <remarks/>
        UNZIP_FAILED,
        
        /// <remarks/>
        USER_NOT_FOUND,
        
        /// <remarks/>
        USER_LIBRARY_NOT_FOUND,
        
        /// <remarks/>
        ZIP_FAILED,
        
        /// <remarks/>
        ZIP_FILENAME_MISSING,
        
        /// <remarks/>
        UNKNOWN_ERROR_CODE,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eLanguage {
        
        /// <remarks/>
        Base = 0,
        
        /// <remarks/>
        Chinese = 1,
        
        /// <remarks/>
        ChineseSimplified = 2,
        
        /// <remarks/>
        Czech = 3,
        
        /// <remarks/>
        Danish = 4,
        
        /// <remarks/>
        Dutch = 5,
        
        /// <remarks/>
        UKEnglish = 6,
        
        /// <remarks/>
        English = 7,
        
        /// <remarks/>
        French = 8,
        
        /// <remarks/>
        German = 9,
        
        /// <remarks/>
        Hungarian = 10,
        
        /// <remarks/>
        Italian = 11,
        
        /// <remarks/>
        Japanese = 12,
        
        /// <remarks/>
        Korean = 13,
        
        /// <remarks/>
        Polish = 14,
        
        /// <remarks/>
        Russian = 15,
        
        /// <remarks/>
        Spanish = 16,
        
        /// <remarks/>
        Swedish = 17,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eModelSearchType {
        
        /// <remarks/>
        BySupplierModelId,
        
        /// <remarks/>
        ByModelFileName,
        
        /// <remarks/>
        ByDatasheetName,
        
        /// <remarks/>
        ByDrawingFileName,
        
        /// <remarks/>
        ByPreviewImageName,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum ePublishedStatus {
        
        /// <remarks/>
        All,
        
        /// <remarks/>
        Offline,
        
        /// <remarks/>
        Online,
        
        /// <remarks/>
        NeverPublished,
        
        /// <remarks/>
        None,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.FlagsAttribute()]
    public enum eSelfServiceSupplierLevel {
        
        /// <remarks/>
        Level1 = 1,
        
        /// <remarks/>
        Level2 = 2,
        
        /// <remarks/>
        All = 4,
    }
}

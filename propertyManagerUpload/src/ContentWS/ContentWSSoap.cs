namespace propertyManagerUpload.ContentWS {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.3dcontentcentral.com/Content", ConfigurationName="propertyManagerUpload.ContentWS.ContentWSSoap")]
    public interface ContentWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GenerateConfigDownload2D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GenerateConfigDownload2D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, IInputParameter[] inputparameters, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, bool archive, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GenerateConfigDownload3D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GenerateConfigDownload3D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, string detail, bool archive, IInputParameter[] inputparameters, string enduser, string partid, string catid, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GenerateConfigView2D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GenerateConfigView2D(out string partnumber, string sessionid, string model, string config, IInputParameter[] inputparameters, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GenerateConfigView3D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GenerateConfigView3D(out string partnumber, string sessionid, string model, string config, IInputParameter[] inputparameters, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetConfigDownload2D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetConfigDownload2D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, bool archive, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetConfigDownload3D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetConfigDownload3D(out string partnumber, string sessionid, string model, string config, string format, string version, string units, string detail, bool archive, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetConfigInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IConfiguration[] GetConfigInfo(string sessionid, string model, string searchstring, eLanguage language, string enduser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetConfigParams", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IInputParameter[] GetConfigParams(string sessionid, string model, string config, eLanguage language, string enduser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetConfigView2D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetConfigView2D(out string partnumber, string sessionid, string model, string config, eDrawingView drwview, eHiddenEdge hiddenedge, eTangentEdge tangentedge, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetConfigView3D", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetConfigView3D(out string partnumber, string sessionid, string model, string config, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetDownloadFormats", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IFormatInfo[] GetDownloadFormats(string sessionid, string enduser, eCADType cadtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCategories", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ICategoryGroup[] GetCategories(eContentType contenttype, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCategoryGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ICategoryGroup[] GetCategoryGroups(eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetCategoryName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetCategoryName(string sessionId, eContentType contentType, int categoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IModelDetail GetModelDetail(string sessionid, string modelname, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelDetailById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IModelDetail GetModelDetailById(string sessionid, int modelid, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentByCategoryId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IUserContent[] GetContentByCategoryId(string sessionid, eContentType contenttype, int categoryid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IUserContent[] GetContentByCategoryIdKw(string sessionid, eContentType contenttype, int categoryid, int keywordid, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentDetailById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IUserContent GetContentDetailById(string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentDownloadById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetContentDownloadById(out string[] fileNames, out string[] previewUrls, string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser, bool zipOutput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentPreviewsById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="fileNames")]
        string[] GetContentPreviewsById(out string[] previewUrls, string sessionId, eContentType contentType, int contentId, eLanguage language, string endUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentPageByCategoryId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IUserContent[] GetContentPageByCategoryId(out int numpages, out int itemscount, string sessionid, eContentType contenttype, int categoryid, int pagenumber, int maxpagesize, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetContentPageByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IUserContent[] GetContentPageByCategoryIdKw(out int numpages, out int itemscount, string sessionid, eContentType contenttype, int categoryid, int keywordid, int pagenumber, int maxpagesize, eLanguage language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsByCategoryId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] GetModelsByCategoryId(string sessionid, int catalogid, int categoryid, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] GetModelsByCategoryIdKw(string sessionid, int catalogid, int categoryid, int keywordid, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsPageByCategoryId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] GetModelsPageByCategoryId(out int numpages, out int modelcount, string sessionid, int catalogid, int categoryid, int pagenumber, int maxpagesize, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetModelsPageByCategoryIdKw", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] GetModelsPageByCategoryIdKw(out int numpages, out int modelcount, string sessionid, int catalogid, int categoryid, int keywordid, int pagenumber, int maxpagesize, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetParameterValues", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IParameter[] GetParameterValues(out string config, string sessionid, string model, IInputParameter[] inputparameters, bool returnhidden, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetParameterValuesPaged", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        IParameter[] GetParameterValuesPaged(out string config, string sessionid, string model, IInputParameter[] inputparameters, int pagesize, int pagenumber, bool returnhidden, eLanguage language, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSupplierInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISupplier GetSupplierInfo(string sessionid, int catalogid, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/GetSWModelVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string GetSWModelVersion(string sessionid, string model, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/SearchWithinCatalog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        ISearchItem[] SearchWithinCatalog(string sessionid, eLanguage language, string searchTerm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ServiceLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string ServiceLogin(string catalog, string serviceuser, string password, string enduser, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.3dcontentcentral.com/Content/ServiceLogout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(IContentObject))]
        string ServiceLogout(string sessionid, string enduser, bool debug);
    }
}

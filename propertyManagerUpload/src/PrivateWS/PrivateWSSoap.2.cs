namespace propertyManagerUpload.PrivateWS {
    #pragma warning disable 1591

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eContentOperation {
        
        /// <remarks/>
        eContentOperation_None,
        
        /// <remarks/>
        eContentOperation_View,
        
        /// <remarks/>
        eContentOperation_Download,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eContentSortOption {
        
        /// <remarks/>
        eContentSortOption_AddDate,
        
        /// <remarks/>
        eContentSortOption_Category,
        
        /// <remarks/>
        eContentSortOption_Health,
        
        /// <remarks/>
        eContentSortOption_Name,
        
        /// <remarks/>
        eContentSortOption_Popularity,
        
        /// <remarks/>
        eContentSortOption_Rating,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eContentType {
        
        /// <remarks/>
        eContentType_None,
        
        /// <remarks/>
        eContentType_Block,
        
        /// <remarks/>
        eContentType_LibraryFeature,
        
        /// <remarks/>
        eContentType_Macro,
        
        /// <remarks/>
        eContentType_Model,
        
        /// <remarks/>
        eContentType_Request,
        
        /// <remarks/>
        eContentType_All,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eContentUpload {
        
        /// <remarks/>
        eContentUpload_None,
        
        /// <remarks/>
        eContentUpload_Batch,
        
        /// <remarks/>
        eContentUpload_Traditional,
        
        /// <remarks/>
        eContentUpload_FromSolidWorks,
        
        /// <remarks/>
        eContentUpload_FromContentManager,
        
        /// <remarks/>
        eContentUpload_Other,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eFeatureType {
        
        /// <remarks/>
        DiskSpace,
        
        /// <remarks/>
        DownloadDetails,
        
        /// <remarks/>
        DownloadDetailReports,
        
        /// <remarks/>
        ModelsOnYourWebsite,
        
        /// <remarks/>
        PremiumIdentification,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eHiddenEdge {
        
        /// <remarks/>
        eHiddenEdge_UNSPECIFIED,
        
        /// <remarks/>
        eHiddenEdge_WIREFRAME,
        
        /// <remarks/>
        eHiddenEdge_GREY,
        
        /// <remarks/>
        eHiddenEdge_REMOVED,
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
    public enum eMacroProgrammingLanguage {
        
        /// <remarks/>
        Other,
        
        /// <remarks/>
        CPlusPlus,
        
        /// <remarks/>
        CSharp,
        
        /// <remarks/>
        VB,
        
        /// <remarks/>
        VBNet,
        
        /// <remarks/>
        SW_VBA,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum ePackageStatus {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum ePackageType {
        
        /// <remarks/>
        Basic,
        
        /// <remarks/>
        Standard,
        
        /// <remarks/>
        Premium,
        
        /// <remarks/>
        Supplement,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eRequestType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Block,
        
        /// <remarks/>
        LibraryFeature,
        
        /// <remarks/>
        Macro,
        
        /// <remarks/>
        Model,
        
        /// <remarks/>
        Supplier,
        
        /// <remarks/>
        DiskSpace,
        
        /// <remarks/>
        Category,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eRuleMode {
        
        /// <remarks/>
        Basic,
        
        /// <remarks/>
        DesignTable,
        
        /// <remarks/>
        Hierarchical,
        
        /// <remarks/>
        Custom,
        
        /// <remarks/>
        Uninitialized,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.FlagsAttribute()]
    public enum eSolidWorksDocumentType {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        SwPart = 2,
        
        /// <remarks/>
        SwAssembly = 4,
        
        /// <remarks/>
        SwDrawing = 8,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.FlagsAttribute()]
    public enum eSolidWorksVersion {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        eSolidWorksVersion_2000 = 2,
        
        /// <remarks/>
        eSolidWorksVersion_2001 = 4,
        
        /// <remarks/>
        eSolidWorksVersion_2001PLUS = 8,
        
        /// <remarks/>
        eSolidWorksVersion_2003 = 16,
        
        /// <remarks/>
        eSolidWorksVersion_2004 = 32,
        
        /// <remarks/>
        eSolidWorksVersion_2005 = 64,
        
        /// <remarks/>
        eSolidWorksVersion_2006 = 128,
        
        /// <remarks/>
        eSolidWorksVersion_2007 = 256,
        
        /// <remarks/>
        eSolidWorksVersion_2008 = 512,
        
        /// <remarks/>
        eSolidWorksVersion_2009 = 1024,
        
        /// <remarks/>
        eSolidWorksVersion_2010 = 2048,
        
        /// <remarks/>
        Any = 4096,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eSupplierType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Legacy,
        
        /// <remarks/>
        SelfServiceSupplier,
        
        /// <remarks/>
        UserLibrary,
        
        /// <remarks/>
        PartnerUI,
        
        /// <remarks/>
        PartnerWS,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eSupplierUserGlobalRole {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        CertifiedModelBuilder,
        
        /// <remarks/>
        SSSSiteAdmin,
        
        /// <remarks/>
        RegularAdmin,
        
        /// <remarks/>
        BusinessAdmin,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    public enum eUserImageType {
        
        /// <remarks/>
        JPEG,
        
        /// <remarks/>
        GIF,
    }
#pragma warning restore 1591
}

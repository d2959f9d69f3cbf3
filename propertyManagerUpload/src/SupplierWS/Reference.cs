namespace propertyManagerUpload.SupplierWS {
    using System;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSortDirection {
        
        Asc,
        
        Desc,
    }
    
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSupplierEmailReportFrequency {
        
        None = 1,
        
        Weekly = 2,
        
        Monthly = 4,
    }
    
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSupplierMyWebsiteOptions {
        
        None = 1,
        
        NavigationAndSearch = 2,
        
        Configuration = 4,
        
        Previews = 8,
        
        All = 16,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSupplierUserRole {
        
        None,
        
        Normal,
        
        Admin,
        
        ContentBrowser,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eWipStatus {
        
        All,
        
        NotEdited,
        
        Edited,
        
        New,
        
        None,
    }
}

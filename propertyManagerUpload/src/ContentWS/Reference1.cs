namespace propertyManagerUpload.ContentWS {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eCADType {
        /// <remarks/>
        eCADType_2D,
        /// <remarks/>
        eCADType_3D,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eContentType {
        /// <remarks/>
        eContentType_None=0,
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eDrawingView {
        /// <remarks/>
        eDrawingView_UNSPECIFIED,
        /// <remarks/>
        eDrawingView_PREDEFINED,
        /// <remarks/>
        eDrawingView_FRONT,
        /// <remarks/>
        eDrawingView_LEFT,
        /// <remarks/>
        eDrawingView_RIGHT,
        /// <remarks/>
        eDrawingView_TOP,
        /// <remarks/>
        eDrawingView_BOTTOM,
        /// <remarks/>
        eDrawingView_BACK,
        /// <remarks/>
        eDrawingView_ISOMETRIC,
        /// <remarks/>
        eDrawingView_DIMETRIC,
        /// <remarks/>
        eDrawingView_TRIMETRIC,
        /// <remarks/>
        eDrawingView_MULTI,
        /// <remarks/>
        eDrawingView_4VIEW,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eHelpType {
        /// <remarks/>
        None=0,
        /// <remarks/>
        Text,
        /// <remarks/>
        Link,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eHiddenEdge {
        /// <remarks/>
        eHiddenEdge_UNSPECIFIED=0,
        /// <remarks/>
        eHiddenEdge_WIREFRAME,
        /// <remarks/>
        eHiddenEdge_GREY,
        /// <remarks/>
        eHiddenEdge_REMOVED,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eLanguage {
        /// <remarks/>
        Base=0,
        /// <remarks/>
        Chinese,
        /// <remarks/>
        ChineseSimplified,
        /// <remarks/>
        Czech,
        /// <remarks/>
        Danish,
        /// <remarks/>
        Dutch,
        /// <remarks/>
        UKEnglish,
        /// <remarks/>
        English,
        /// <remarks/>
        French,
        /// <remarks/>
        German,
        /// <remarks/>
        Hungarian,
        /// <remarks/>
        Italian,
        /// <remarks/>
        Japanese,
        /// <remarks/>
        Korean,
        /// <remarks/>
        Polish,
        /// <remarks/>
        Russian,
        /// <remarks/>
        Spanish,
        /// <remarks/>
        Swedish,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eMacroProgrammingLanguage {
        /// <remarks/>
        Other=0,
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eParameterState {
        /// <remarks/>
        Enabled=0,
        /// <remarks/>
        Disabled,
        /// <remarks/>
        Hidden,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eParameterType {
        /// <remarks/>
        None=0,
        /// <remarks/>
        Choice,
        /// <remarks/>
        Range,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eRuleMode {
        /// <remarks/>
        Basic=0,
        /// <remarks/>
        DesignTable,
        /// <remarks/>
        Hierarchical,
        /// <remarks/>
        Custom,
        /// <remarks/>
        Uninitialized,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSolidWorksDocumentType {
        /// <remarks/>
        None= 1,
        /// <remarks/>
        SwPart= 2,
        /// <remarks/>
        SwAssembly= 4,
        /// <remarks/>
        SwDrawing= 8,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eSolidWorksVersion {
        /// <remarks/>
        None= 1,
        /// <remarks/>
        eSolidWorksVersion_2000= 2,
        /// <remarks/>
        eSolidWorksVersion_2001= 4,
        /// <remarks/>
        eSolidWorksVersion_2001PLUS= 8,
        /// <remarks/>
        eSolidWorksVersion_2003= 16,
        /// <remarks/>
        eSolidWorksVersion_2004= 32,
        /// <remarks/>
        eSolidWorksVersion_2005= 64,
        /// <remarks/>
        eSolidWorksVersion_2006= 128,
        /// <remarks/>
        eSolidWorksVersion_2007= 256,
        /// <remarks/>
        eSolidWorksVersion_2008= 512,
        /// <remarks/>
        Any= 1024,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum eTangentEdge {
        /// <remarks/>
        eTangentEdge_UNSPECIFIED=0,
        /// <remarks/>
        eTangentEdge_HIDDEN,
        /// <remarks/>
        eTangentEdge_VISIBLEANDFONTED,
        /// <remarks/>
        eTangentEdge_VISIBLE,
    }
}

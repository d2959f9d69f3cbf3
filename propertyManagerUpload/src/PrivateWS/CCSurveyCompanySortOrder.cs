namespace propertyManagerUpload.PrivateWS {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public enum CCSurveyCompanySortOrder {
        /// <remarks/>
        Alphabetical,
        /// <remarks/>
        SICCode,
    }
}

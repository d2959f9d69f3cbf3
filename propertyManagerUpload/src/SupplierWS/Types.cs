namespace propertyManagerUpload.SupplierWS {
    // Data types the SupplierWS proxy names but that came with no file; only named in its interface.
    public abstract partial class IContentObject { }
    public abstract partial class ISearchItem { }
    public abstract partial class ISelfServiceSupplier { }
    public abstract partial class ISupplierModelKey { }
    public abstract partial class ISupplierModelMetadata { }
    public abstract partial class ISupplierModelStatus { }
    public partial class SupplierModelError { }
}

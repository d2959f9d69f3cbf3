namespace propertyManagerUpload.ContentWS {
    // Data types the ContentWS proxy names but that came with no file; only named in its interface.
    public abstract partial class IContentObject { }
    public abstract partial class ICategoryGroup { }
    public abstract partial class IConfiguration { }
    public abstract partial class IFormatInfo { }
    public abstract partial class IInputParameter { }
    public abstract partial class IModelDetail { }
    public abstract partial class IParameter { }
    public abstract partial class ISearchItem { }
    public abstract partial class ISupplier { }
    public abstract partial class IUserContent { }
}

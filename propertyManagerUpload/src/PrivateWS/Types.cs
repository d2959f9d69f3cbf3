namespace propertyManagerUpload.PrivateWS {
    // Data types the PrivateWS proxy names but that came with no file; they carry only what
    // their callers use (the names in the service interface and the XmlInclude lists).
    public abstract partial class IContentObject { }
    public abstract partial class IRequest { }
    public abstract partial class IUserContent { }
    public abstract partial class IContentItem { }
    public abstract partial class ITag { }
    public abstract partial class ITagItem { }
    public abstract partial class ILiveCatalog { }
    public abstract partial class IUserLoginValues { }
    public abstract partial class IUserContentSearchResults { }
    public abstract partial class ISupplierCategory { }
    public abstract partial class ISupplierCategoryList { }
    public abstract partial class ISupplierDisSettings { }
    public abstract partial class ITransactionDetail { }
    public abstract partial class ISerializableKeyword { }
    public abstract partial class IRejectedModel { }
    public abstract partial class IFavoriteCategory { }
    public abstract partial class IDataSheet { }
    public abstract partial class ICategoryDetailGroup { }
    public abstract partial class ICCSurveyCompany { }
    public partial class KeyValuePair { }

    public partial class Model : IModel { }
    public partial class ModelDetail : IModelDetail { }
    public partial class Property : IProperty { }
    public partial class Comment : IComment { }
    public partial class SearchItem : ISearchItem { }
    public partial class SearchResults : ISearchResults { }
    public partial class InputParameter : IInputParameter { }
    public partial class User : IUser { }
    public partial class FavoriteUser : IFavoriteUser { }
    public partial class Contributor : IContributor { }

    public partial class ContentRatedEvent : ContentUpdateEvent { }
    public partial class ContactUpdatedContentEvent : ContentUpdateEvent { }
    public partial class ContactUploadedContentEvent : ContentUpdateEvent { }
    public partial class FavoriteDeletedEvent : ContentUpdateEvent { }
    public partial class FavoriteUpdatedEvent : ContentUpdateEvent { }
    public partial class RatedDeletedEvent : ContentUpdateEvent { }
    public partial class RatedUpdatedEvent : ContentUpdateEvent { }
    public partial class AlternativeDissociatedEvent : AlternativeUpdateEvent { }
    public partial class AlternativeToFavoritePostedEvent : AlternativeUpdateEvent { }
    public partial class UserUpdateEvent : UpdateEvent { }
    public partial class ContactAddedContactEvent : UpdateEvent { }
    public partial class UserInvitedToBeContactEvent : UpdateEvent { }
    public partial class ContactAddedToUserEvent : UpdateEvent { }
    public partial class RequestUpdateEvent : UpdateEvent { }
    public partial class ContentRequestFilledEvent : UpdateEvent { }
    public partial class RequestRatedEvent : UpdateEvent { }
    public partial class SupplierUpdateEvent : UpdateEvent { }
    public partial class RequestedSupplierAddedEvent : UpdateEvent { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignRequestPictureResponse", IsWrapped=true)]
    public partial class AssignRequestPictureResponse { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignUserPictureResponse", IsWrapped=true)]
    public partial class AssignUserPictureResponse { }
}

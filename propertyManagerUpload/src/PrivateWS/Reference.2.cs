namespace propertyManagerUpload.PrivateWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(User))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IFavoriteUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FavoriteUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IContributor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Contributor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public abstract partial class IUser {
        
        private string address1Field;
        
        private string address2Field;
        
        private string address3Field;
        
        private string cADField;
        
        private string cityField;
        
        private string companyField;
        
        private bool contactBySupplierField;
        
        private bool contactMeField;
        
        private string countryField;
        
        private string countryCodeField;
        
        private System.DateTime dateRegisteredField;
        
        private System.DateTime dateUpdatedField;
        
        private string emailField;
        
        private string firstNameField;
        
        private string fullTitleField;
        
        private string interestsField;
        
        private string lastNameField;
        
        private bool notifyCommentsField;
        
        private bool notifyRequestsField;
        
        private string phoneField;
        
        private byte[] picturesField;
        
        private long profileIDField;
        
        private string regionField;
        
        private string regionCodeField;
        
        private string roleField;
        
        private string salutationField;
        
        private string skillsField;
        
        private string titleField;
        
        private string userNameField;
        
        private string zipField;
        
        private int numberOfContributionsField;
        
        private int numberOfCommentsPostedField;
        
        private string cellPhoneField;
        
        private string homePhoneField;
        
        private string iMNameField;
        
        private string iMSiteField;
        
        private string websiteField;
        
        private string aboutField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Address3 {
            get {
                return this.address3Field;
            }
            set {
                this.address3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CAD {
            get {
                return this.cADField;
            }
            set {
                this.cADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool ContactBySupplier {
            get {
                return this.contactBySupplierField;
            }
            set {
                this.contactBySupplierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool ContactMe {
            get {
                return this.contactMeField;
            }
            set {
                this.contactMeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime DateRegistered {
            get {
                return this.dateRegisteredField;
            }
            set {
                this.dateRegisteredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime DateUpdated {
            get {
                return this.dateUpdatedField;
            }
            set {
                this.dateUpdatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string FullTitle {
            get {
                return this.fullTitleField;
            }
            set {
                this.fullTitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Interests {
            get {
                return this.interestsField;
            }
            set {
                this.interestsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool NotifyComments {
            get {
                return this.notifyCommentsField;
            }
            set {
                this.notifyCommentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool NotifyRequests {
            get {
                return this.notifyRequestsField;
            }
            set {
                this.notifyRequestsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=20)]
        public byte[] Pictures {
            get {
                return this.picturesField;
            }
            set {
                this.picturesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public long ProfileID {
            get {
                return this.profileIDField;
            }
            set {
                this.profileIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string RegionCode {
            get {
                return this.regionCodeField;
            }
            set {
                this.regionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string Salutation {
            get {
                return this.salutationField;
            }
            set {
                this.salutationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string Skills {
            get {
                return this.skillsField;
            }
            set {
                this.skillsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string Zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public int NumberOfContributions {
            get {
                return this.numberOfContributionsField;
            }
            set {
                this.numberOfContributionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public int NumberOfCommentsPosted {
            get {
                return this.numberOfCommentsPostedField;
            }
            set {
                this.numberOfCommentsPostedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string CellPhone {
            get {
                return this.cellPhoneField;
            }
            set {
                this.cellPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string HomePhone {
            get {
                return this.homePhoneField;
            }
            set {
                this.homePhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string IMName {
            get {
                return this.iMNameField;
            }
            set {
                this.iMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string IMSite {
            get {
                return this.iMSiteField;
            }
            set {
                this.iMSiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string Website {
            get {
                return this.websiteField;
            }
            set {
                this.websiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string About {
            get {
                return this.aboutField;
            }
            set {
                this.aboutField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FavoriteUser))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public abstract partial class IFavoriteUser : IUser {
        
        private System.DateTime addTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime AddTime {
            get {
                return this.addTimeField;
            }
            set {
                this.addTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Contributor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.3dcontentcentral.com/Content")]
    public abstract partial class IContributor : IUser {
        
        private int blockCountField;
        
        private int featureCountField;
        
        private int macroCountField;
        
        private int modelCountField;
        
        private int requestCountField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int BlockCount {
            get {
                return this.blockCountField;
            }
            set {
                this.blockCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int FeatureCount {
            get {
                return this.featureCountField;
            }
            set {
                this.featureCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int MacroCount {
            get {
                return this.macroCountField;
            }
            set {
                this.macroCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int ModelCount {
            get {
                return this.modelCountField;
            }
            set {
                this.modelCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int RequestCount {
            get {
                return this.requestCountField;
            }
            set {
                this.requestCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetUserPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public string username;
        
        public GetUserPictureRequest() {
        }
        
        public GetUserPictureRequest(string sessionid, string username) {
            this.sessionid = sessionid;
            this.username = username;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserPictureResponse", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetUserPictureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetUserPictureResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public eUserImageType imageType;
        
        public GetUserPictureResponse() {
        }
        
        public GetUserPictureResponse(byte[] GetUserPictureResult, eUserImageType imageType) {
            this.GetUserPictureResult = GetUserPictureResult;
            this.imageType = imageType;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRegisterV2", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class UserRegisterV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=2)]
        public string hintquestion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=3)]
        public string hintanswer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=4)]
        public string firstname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=5)]
        public string lastname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=6)]
        public string title;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=7)]
        public string role;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=8)]
        public string salutation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=9)]
        public string company;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=10)]
        public string address1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=11)]
        public string address2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=12)]
        public string address3;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=13)]
        public string city;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=14)]
        public string zip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=15)]
        public string regioncode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=16)]
        public string region;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=17)]
        public string countrycode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=18)]
        public string country;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=19)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=20)]
        public string phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=21)]
        public string cad;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=22)]
        public string sourcecatalog;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=23)]
        public string sourceproduct;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=24)]
        public int contactmeflag;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=25)]
        public string mktinfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=26)]
        public string interests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=27)]
        public string skills;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=28)]
        public bool contactBySupplier;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=29)]
        public bool notifyComments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=30)]
        public bool notifyRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=31)]
        public eUserImageType imageType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=32)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] image;
        
        public UserRegisterV2Request() {
        }
        
        public UserRegisterV2Request(string username, string password, string hintquestion, string hintanswer, string firstname, string lastname, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regioncode, string region, string countrycode, string country, string email, string phone, string cad, string sourcecatalog, string sourceproduct, int contactmeflag, string mktinfo, string interests, string skills, bool contactBySupplier, bool notifyComments, bool notifyRequests, eUserImageType imageType, byte[] image) {
            this.username = username;
            this.password = password;
            this.hintquestion = hintquestion;
            this.hintanswer = hintanswer;
            this.firstname = firstname;
            this.lastname = lastname;
            this.title = title;
            this.role = role;
            this.salutation = salutation;
            this.company = company;
            this.address1 = address1;
            this.address2 = address2;
            this.address3 = address3;
            this.city = city;
            this.zip = zip;
            this.regioncode = regioncode;
            this.region = region;
            this.countrycode = countrycode;
            this.country = country;
            this.email = email;
            this.phone = phone;
            this.cad = cad;
            this.sourcecatalog = sourcecatalog;
            this.sourceproduct = sourceproduct;
            this.contactmeflag = contactmeflag;
            this.mktinfo = mktinfo;
            this.interests = interests;
            this.skills = skills;
            this.contactBySupplier = contactBySupplier;
            this.notifyComments = notifyComments;
            this.notifyRequests = notifyRequests;
            this.imageType = imageType;
            this.image = image;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserRegisterV2Response", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class UserRegisterV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string UserRegisterV2Result;
        
        public UserRegisterV2Response() {
        }
        
        public UserRegisterV2Response(string UserRegisterV2Result) {
            this.UserRegisterV2Result = UserRegisterV2Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignRequestPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class AssignRequestPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public int requestid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] image;
        
        public AssignRequestPictureRequest() {
        }
        
        public AssignRequestPictureRequest(string sessionid, int requestid, byte[] image) {
            this.sessionid = sessionid;
            this.requestid = requestid;
            this.image = image;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignUserPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class AssignUserPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public string username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=2)]
        public eUserImageType imageType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] image;
        
        public AssignUserPictureRequest() {
        }
        
        public AssignUserPictureRequest(string sessionid, string username, eUserImageType imageType, byte[] image) {
            this.sessionid = sessionid;
            this.username = username;
            this.imageType = imageType;
            this.image = image;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRequestPicture", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetRequestPictureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        public string sessionid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=1)]
        public int requestid;
        
        public GetRequestPictureRequest() {
        }
        
        public GetRequestPictureRequest(string sessionid, int requestid) {
            this.sessionid = sessionid;
            this.requestid = requestid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRequestPictureResponse", WrapperNamespace="http://www.3dcontentcentral.com/Content", IsWrapped=true)]
    public partial class GetRequestPictureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.3dcontentcentral.com/Content", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRequestPictureResult;
        
        public GetRequestPictureResponse() {
        }
        
        public GetRequestPictureResponse(byte[] GetRequestPictureResult) {
            this.GetRequestPictureResult = GetRequestPictureResult;
        }
    }
}

namespace propertyManagerUpload.PrivateWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PrivateWSSoapClient : System.ServiceModel.ClientBase<PrivateWSSoap>, PrivateWSSoap{
        
        public PrivateWSSoapClient() {
        }
        
#if NETFRAMEWORK
        public PrivateWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PrivateWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PrivateWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
#endif
        
        public PrivateWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void DeleteImportedContacts(string sessionId, long profileId, string[] lstUsers) {
            base.Channel.DeleteImportedContacts(sessionId, profileId, lstUsers);
        }
        
        public IContentItem[] GetRequestResponses(string sessionId, int RequestId, eContentType contentType, eLanguage language) {
            return base.Channel.GetRequestResponses(sessionId, RequestId, contentType, language);
        }
        
        public IContributor[] GetTopContributors(out int numPages, out int numRows, string sessionId, eContentType contentType, System.TimeSpan spanToCheck, eLanguage language, int pageSize, int pageNumber) {
            return base.Channel.GetTopContributors(out numPages, out numRows, sessionId, contentType, spanToCheck, language, pageSize, pageNumber);
        }
        
        public ISearchItem[] GetTopFavoritedContent(string sessionId, eContentType contentType, int numberOfItems, eLanguage language) {
            return base.Channel.GetTopFavoritedContent(sessionId, contentType, numberOfItems, language);
        }
        
        public ISearchItem[] GetTopRatedContents(string sessionid, eContentType contenttype, int numberofitems, int rank, eLanguage language) {
            return base.Channel.GetTopRatedContents(sessionid, contenttype, numberofitems, rank, language);
        }
        
        public IRequest[] GetTopRequests(string sessionid, eContentType contenttype, int numberofrequests, eLanguage language) {
            return base.Channel.GetTopRequests(sessionid, contenttype, numberofrequests, language);
        }
        
        public IContributor[] GetTopUserContributorForRequest(string sessionid, System.TimeSpan spantocheck, eContentType contentType, eLanguage language) {
            return base.Channel.GetTopUserContributorForRequest(sessionid, spantocheck, contentType, language);
        }
        
        public IContentItem[] GetTopViewDownloads(string sessionId, int catalogId, eContentType contentType, eContentOperation operation, int maxCount, eLanguage language) {
            return base.Channel.GetTopViewDownloads(sessionId, catalogId, contentType, operation, maxCount, language);
        }
        
        public IUser[] GetUninvitedPeople(string sessionId, long profileId, bool existedUser) {
            return base.Channel.GetUninvitedPeople(sessionId, profileId, existedUser);
        }
        
        public IComment[] GetUserComments(out int numpages, out int commentcount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize) {
            return base.Channel.GetUserComments(out numpages, out commentcount, sessionid, username, contenttype, pagenumber, maxpagesize);
        }
        
        public IContentItem[] GetUserContributedContents(out int numpages, out int commentcount, string sessionid, long profileid, eContentType contenttype, eContentSortOption sortOption, int pagenumber, int maxpagesize) {
            return base.Channel.GetUserContributedContents(out numpages, out commentcount, sessionid, profileid, contenttype, sortOption, pagenumber, maxpagesize);
        }
        
        public int GetUserCount(string sessionId) {
            return base.Channel.GetUserCount(sessionId);
        }
        
        public ILiveCatalog[] GetUserDownloadedSuppliers(string sessionid, string username, eLanguage language) {
            return base.Channel.GetUserDownloadedSuppliers(sessionid, username, language);
        }
        
        public IFavoriteCategory[] GetUserFavoriteCategories(string sessionid, string username, eContentType contenttype, eLanguage language) {
            return base.Channel.GetUserFavoriteCategories(sessionid, username, contenttype, language);
        }
        
        public IContentItem[] GetUserFavoriteContents(string sessionid, string username, eContentType contenttype) {
            return base.Channel.GetUserFavoriteContents(sessionid, username, contenttype);
        }
        
        public IContentItem[] GetUserFavoriteContentsPage(out int numpages, out int contentCount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize) {
            return base.Channel.GetUserFavoriteContentsPage(out numpages, out contentCount, sessionid, username, contenttype, pagenumber, maxpagesize);
        }
        
        public ILiveCatalog[] GetUserFavoriteSuppliers(string sessionid, string username, eLanguage language) {
            return base.Channel.GetUserFavoriteSuppliers(sessionid, username, language);
        }
        
        public IFavoriteUser[] GetUserFavoriteUsers(out int numpages, out int usercount, string sessionid, string username, int pagenumber, int maxpagesize) {
            return base.Channel.GetUserFavoriteUsers(out numpages, out usercount, sessionid, username, pagenumber, maxpagesize);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserPictureResponse PrivateWSSoap.GetUserPicture(GetUserPictureRequest request) {
            return base.Channel.GetUserPicture(request);
        }
        
        public byte[] GetUserPicture(string sessionid, string username, out eUserImageType imageType) {
            GetUserPictureRequest inValue = new GetUserPictureRequest();
            inValue.sessionid = sessionid;
            inValue.username = username;
            GetUserPictureResponse retVal = ((PrivateWSSoap)(this)).GetUserPicture(inValue);
            imageType = retVal.imageType;
            return retVal.GetUserPictureResult;
        }
        
        public IUser GetUserProfile(string sessionId, string userName, string sourceProduct, string sourceCatalog) {
            return base.Channel.GetUserProfile(sessionId, userName, sourceProduct, sourceCatalog);
        }
        
        public IUser GetUserProfileById(string sessionId, long profileId, string sourceProduct, string sourceCatalog) {
            return base.Channel.GetUserProfileById(sessionId, profileId, sourceProduct, sourceCatalog);
        }
        
        public IUserLoginValues GetUserStatus(string sessionId, string username) {
            return base.Channel.GetUserStatus(sessionId, username);
        }
        
        public ITag[] GetUserTags(string sessionid, string enduser, eLanguage language, eContentType contentType, eContentSortOption sortOption) {
            return base.Channel.GetUserTags(sessionid, enduser, language, contentType, sortOption);
        }
        
        public UpdateEvent[] GetUserUpdateEvents(string sessionId, int userId) {
            return base.Channel.GetUserUpdateEvents(sessionId, userId);
        }
        
        public IContentItem[] GetUserVisitedContents(out int numpages, out int contentCount, string sessionid, string username, eContentType contenttype, eContentOperation operation, int pagenumber, int maxpagesize) {
            return base.Channel.GetUserVisitedContents(out numpages, out contentCount, sessionid, username, contenttype, operation, pagenumber, maxpagesize);
        }
        
        public IUser[] GetVotedUsersForRequest(string sessionid, int requestid) {
            return base.Channel.GetVotedUsersForRequest(sessionid, requestid);
        }
        
        public void ImportContacts(string sessionId, long profileId, IInputParameter[] contacts) {
            base.Channel.ImportContacts(sessionId, profileId, contacts);
        }
        
        public bool IsCategoryUserFavorite(string sessionid, string username, eContentType contenttype, int categoryid, int catalogid) {
            return base.Channel.IsCategoryUserFavorite(sessionid, username, contenttype, categoryid, catalogid);
        }
        
        public bool IsContentUserFavorite(string sessionid, string username, eContentType contenttype, int contentid, int catalogid) {
            return base.Channel.IsContentUserFavorite(sessionid, username, contenttype, contentid, catalogid);
        }
        
        public bool IsFailedConfiguration(string sessionid, string username, string modelname, string configname, IInputParameter[] inputParameters, bool debug) {
            return base.Channel.IsFailedConfiguration(sessionid, username, modelname, configname, inputParameters, debug);
        }
        
        public bool IsRequestVoted(string sessionid, string username, int requestid) {
            return base.Channel.IsRequestVoted(sessionid, username, requestid);
        }
        
        public bool IsSupplierUserFavorite(string sessionid, string username, int catalogid) {
            return base.Channel.IsSupplierUserFavorite(sessionid, username, catalogid);
        }
        
        public bool IsUserAFavorite(string sessionid, string username, string favoriteusername) {
            return base.Channel.IsUserAFavorite(sessionid, username, favoriteusername);
        }
        
        public IRequest[] ListAllRequestsForSupplier(string sessionId, long profileId) {
            return base.Channel.ListAllRequestsForSupplier(sessionId, profileId);
        }
        
        public IRequest[] SearchSupplierRequest(string sessionId, string searchTerm, long profileId, eLanguage language) {
            return base.Channel.SearchSupplierRequest(sessionId, searchTerm, profileId, language);
        }
        
        public IUser[] ListContacts(string sessionId, long profileId) {
            return base.Channel.ListContacts(sessionId, profileId);
        }
        
        public IUser[] ListContactsPaged(out int numPages, out int count, string sessionId, long profileId, int pageNumber, int maxPageSize) {
            return base.Channel.ListContactsPaged(out numPages, out count, sessionId, profileId, pageNumber, maxPageSize);
        }
        
        public IRequest[] ListFilledRequestForSupplier(string sessionId, int numberOfRequests) {
            return base.Channel.ListFilledRequestForSupplier(sessionId, numberOfRequests);
        }
        
        public IUser[] ListRecentlyAddContacts(string sessionId, long profileId, int maxContacts, int timespan) {
            return base.Channel.ListRecentlyAddContacts(sessionId, profileId, maxContacts, timespan);
        }
        
        public IUser[] ListContactsFilteredPaged(out int numPages, out int count, string sessionId, long profileId, int pageNumber, int maxPageSize, string strStartingWith) {
            return base.Channel.ListContactsFilteredPaged(out numPages, out count, sessionId, profileId, pageNumber, maxPageSize, strStartingWith);
        }
        
        public IUser[] ListContactsFiltered(string sessionId, long profileId, string strStartingWith) {
            return base.Channel.ListContactsFiltered(sessionId, profileId, strStartingWith);
        }
        
        public IRequest[] ListRequestsForSupplier(out int numpages, out int count, string sessionid, int pagenumber, int maxpagesize) {
            return base.Channel.ListRequestsForSupplier(out numpages, out count, sessionid, pagenumber, maxpagesize);
        }
        
        public string[] ListRequestSupplierNames(string sessionid) {
            return base.Channel.ListRequestSupplierNames(sessionid);
        }
        
        public int LogCCUsage(string sessionid, string ccuser) {
            return base.Channel.LogCCUsage(sessionid, ccuser);
        }
        
        public void LogContentUpload(int catalogId, eContentType contentType, int contentId, string user, string itemName, eContentUpload source) {
            base.Channel.LogContentUpload(catalogId, contentType, contentId, user, itemName, source);
        }
        
        public void ManualInvitation(string sessionId, long profileId, string email, string subject, string emailbody) {
            base.Channel.ManualInvitation(sessionId, profileId, email, subject, emailbody);
        }
        
        public string MasterLogin(string masteruser, string password, string enduser) {
            return base.Channel.MasterLogin(masteruser, password, enduser);
        }
        
        public string[] ProfanityCheck(string sessionid, string texttocheck, eLanguage language) {
            return base.Channel.ProfanityCheck(sessionid, texttocheck, language);
        }
        
        public bool RemoveARequest(string sessionid, string username, int requestid) {
            return base.Channel.RemoveARequest(sessionid, username, requestid);
        }
        
        public bool RemoveCategoryFromFavorite(string sessionid, string username, eContentType contenttype, int catalogid, int categoryid) {
            return base.Channel.RemoveCategoryFromFavorite(sessionid, username, contenttype, catalogid, categoryid);
        }
        
        public bool RemoveContentFromFavorite(string sessionid, string username, eContentType contenttype, long contentid, int catalogid) {
            return base.Channel.RemoveContentFromFavorite(sessionid, username, contenttype, contentid, catalogid);
        }
        
        public bool RemoveSupplierFromFavorite(string sessionid, string username, int catalogid) {
            return base.Channel.RemoveSupplierFromFavorite(sessionid, username, catalogid);
        }
        
        public bool RemoveUserFromFavorite(string sessionid, string username, string favoriteusername) {
            return base.Channel.RemoveUserFromFavorite(sessionid, username, favoriteusername);
        }
        
        public void ReplaceModelWithAlternative(string sessionId, int partId, int catalogId, int replaceByPartId, int replaceByCatalogId) {
            base.Channel.ReplaceModelWithAlternative(sessionId, partId, catalogId, replaceByPartId, replaceByCatalogId);
        }
        
        public void ReportAnInappropriateComment(string sessionid, eContentType contenttype, int contentid, int commentId, string enduser, int reason, System.DateTime starttime, eLanguage language) {
            base.Channel.ReportAnInappropriateComment(sessionid, contenttype, contentid, commentId, enduser, reason, starttime, language);
        }
        
        public int SaveUserContent(string sessionid, IUserContent content, string sourcefolder, string filename) {
            return base.Channel.SaveUserContent(sessionid, content, sourcefolder, filename);
        }
        
        public ISearchResults SearchAcrossCatalogs(string sessionid, string searchterm, int totallimit, int pagesize, int pagenumber, eLanguage language, int filtercatalogid, bool excludeFlag) {
            return base.Channel.SearchAcrossCatalogs(sessionid, searchterm, totallimit, pagesize, pagenumber, language, filtercatalogid, excludeFlag);
        }
        
        public IContributor[] SearchForUsers(string sessionid, string searchterm) {
            return base.Channel.SearchForUsers(sessionid, searchterm);
        }
        
        public IRequest[] SearchForRequests(string sessionid, string searchterm, eContentType contenttype, eLanguage language) {
            return base.Channel.SearchForRequests(sessionid, searchterm, contenttype, language);
        }
        
        public void SendInvitation(string sessionId, long profileId, long[] users) {
            base.Channel.SendInvitation(sessionId, profileId, users);
        }
        
        public void SendOutsideInvitation(string sessionId, long profileId, string[] users, string subject, string emailBody) {
            base.Channel.SendOutsideInvitation(sessionId, profileId, users, subject, emailBody);
        }
        
        public void SetCCSurveyVotes(string sessionid, string customerid, int[] companyids, string[] othernames) {
            base.Channel.SetCCSurveyVotes(sessionid, customerid, companyids, othernames);
        }
        
        public void SetContentViewed(string sessionId, int catalogId, eContentOperation operation, eContentType contentType, int contentId) {
            base.Channel.SetContentViewed(sessionId, catalogId, operation, contentType, contentId);
        }
        
        public void SetTagInappropriate(int tagId, string flaggedByUserName, string flaggedByUserId, int flaggedReason, string flaggedComments) {
            base.Channel.SetTagInappropriate(tagId, flaggedByUserName, flaggedByUserId, flaggedReason, flaggedComments);
        }
        
        public int UpdateContentTags(out string[] filterMatches, string sessionId, int catalogId, eContentType contentType, int contentId, string tags, string endUser, eLanguage language) {
            return base.Channel.UpdateContentTags(out filterMatches, sessionId, catalogId, contentType, contentId, tags, endUser, language);
        }
        
        public void UpdateModel(string sessionId, int partId, string modelFilePath, string endUser) {
            base.Channel.UpdateModel(sessionId, partId, modelFilePath, endUser);
        }
        
        public void UpdateModelMetadata(string sessionId, int partId, int subCategoryId, string displayName, string description, string tags, string supplierName, string supplierPartNumber, string endUser, eLanguage language) {
            base.Channel.UpdateModelMetadata(sessionId, partId, subCategoryId, displayName, description, tags, supplierName, supplierPartNumber, endUser, language);
        }
        
        public void UpdateTopViewDownloads(string sessionId, int catalogId, eContentType contentType, int contentId, eContentOperation operation, int count) {
            base.Channel.UpdateTopViewDownloads(sessionId, catalogId, contentType, contentId, operation, count);
        }
        
        public void UpdateUserContent(string sessionId, IUserContent content, string sourceFolder, string userFileName) {
            base.Channel.UpdateUserContent(sessionId, content, sourceFolder, userFileName);
        }
        
        public string UpdateUserProfile(string sessionId, string userName, string hintQuestion, string hintAnswer, string fName, string lName, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regionCode, string region, string countryCode, string country, string email, string phone, string cad, string sourceCatalog, string sourceProduct, int contactMeFlag, string mktgInfo, string interests, string skills, bool contactBySupplier, bool notifyComments, bool notifyRequests, string homePhone, string cellPhone, string im, string imSite, string website, string about) {
            return base.Channel.UpdateUserProfile(sessionId, userName, hintQuestion, hintAnswer, fName, lName, title, role, salutation, company, address1, address2, address3, city, zip, regionCode, region, countryCode, country, email, phone, cad, sourceCatalog, sourceProduct, contactMeFlag, mktgInfo, interests, skills, contactBySupplier, notifyComments, notifyRequests, homePhone, cellPhone, im, imSite, website, about);
        }
        
        public bool UserConfirmation(string username, bool set, bool confirm, string sourceproduct, string sourcecatalog) {
            return base.Channel.UserConfirmation(username, set, confirm, sourceproduct, sourcecatalog);
        }
        
        public bool UserEmailChange(string emailold, string emailnew, string sourceproduct, string sourcecatalog) {
            return base.Channel.UserEmailChange(emailold, emailnew, sourceproduct, sourcecatalog);
        }
        
        public bool UserExits(out long profileID, string sessionId, string userName, string sourceProduct, string sourceCatalog, eLanguage language) {
            return base.Channel.UserExits(out profileID, sessionId, userName, sourceProduct, sourceCatalog, language);
        }
        
        public IUserLoginValues UserLogin(string username, string password, string sourceproduct, string sourcecatalog) {
            return base.Channel.UserLogin(username, password, sourceproduct, sourcecatalog);
        }
        
        public bool UserPasswordChange(string sessionId, string userName, string oldPassword, string newPassword) {
            return base.Channel.UserPasswordChange(sessionId, userName, oldPassword, newPassword);
        }
        
        public string UserRegister(string username, string password, string hintquestion, string hintanswer, string firstname, string lastname, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regioncode, string region, string countrycode, string country, string email, string phone, string cad, string sourcecatalog, string sourceproduct, int contactmeflag, string mktinfo) {
            return base.Channel.UserRegister(username, password, hintquestion, hintanswer, firstname, lastname, title, role, salutation, company, address1, address2, address3, city, zip, regioncode, region, countrycode, country, email, phone, cad, sourcecatalog, sourceproduct, contactmeflag, mktinfo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserRegisterV2Response PrivateWSSoap.UserRegisterV2(UserRegisterV2Request request) {
            return base.Channel.UserRegisterV2(request);
        }
        
        public string UserRegisterV2(string username, string password, string hintquestion, string hintanswer, string firstname, string lastname, string title, string role, string salutation, string company, string address1, string address2, string address3, string city, string zip, string regioncode, string region, string countrycode, string country, string email, string phone, string cad, string sourcecatalog, string sourceproduct, int contactmeflag, string mktinfo, string interests, string skills, bool contactBySupplier, bool notifyComments, bool notifyRequests, eUserImageType imageType, byte[] image) {
            UserRegisterV2Request inValue = new UserRegisterV2Request();
            inValue.username = username;
            inValue.password = password;
            inValue.hintquestion = hintquestion;
            inValue.hintanswer = hintanswer;
            inValue.firstname = firstname;
            inValue.lastname = lastname;
            inValue.title = title;
            inValue.role = role;
            inValue.salutation = salutation;
            inValue.company = company;
            inValue.address1 = address1;
            inValue.address2 = address2;
            inValue.address3 = address3;
            inValue.city = city;
            inValue.zip = zip;
            inValue.regioncode = regioncode;
            inValue.region = region;
            inValue.countrycode = countrycode;
            inValue.country = country;
            inValue.email = email;
            inValue.phone = phone;
            inValue.cad = cad;
            inValue.sourcecatalog = sourcecatalog;
            inValue.sourceproduct = sourceproduct;
            inValue.contactmeflag = contactmeflag;
            inValue.mktinfo = mktinfo;
            inValue.interests = interests;
            inValue.skills = skills;
            inValue.contactBySupplier = contactBySupplier;
            inValue.notifyComments = notifyComments;
            inValue.notifyRequests = notifyRequests;
            inValue.imageType = imageType;
            inValue.image = image;
            UserRegisterV2Response retVal = ((PrivateWSSoap)(this)).UserRegisterV2(inValue);
            return retVal.UserRegisterV2Result;
        }
        
        public bool UserSendPasswdReminder(string username, string sourceproduct, string sourcecatalog, string sender, string display, string subject, string body1, string body2) {
            return base.Channel.UserSendPasswdReminder(username, sourceproduct, sourcecatalog, sender, display, subject, body1, body2);
        }
        
        public bool UserSetContactBySupplier(string username, bool set, bool value, string sourceproduct, string sourcecatalog) {
            return base.Channel.UserSetContactBySupplier(username, set, value, sourceproduct, sourcecatalog);
        }
        
        public bool VoteARequest(string sessionid, string username, int requestid) {
            return base.Channel.VoteARequest(sessionid, username, requestid);
        }
        
        public void VoteARequestForSupplier(string sessionid, long profileid, int requestid) {
            base.Channel.VoteARequestForSupplier(sessionid, profileid, requestid);
        }
        
        public bool GetSupplierIdForCatalog(out int supplierId, out eSupplierType supplierType, string sessionId, string catalogName) {
            return base.Channel.GetSupplierIdForCatalog(out supplierId, out supplierType, sessionId, catalogName);
        }
        
        public void RequestRatedUpdateEvent(string sessionId, long ratedUserId, int requestId) {
            base.Channel.RequestRatedUpdateEvent(sessionId, ratedUserId, requestId);
        }
        
        public void ContentDeletedUpdateEvent(string sessionId, string deletingUserName, eContentType contentType, int contentId, string catalogName, string displayName) {
            base.Channel.ContentDeletedUpdateEvent(sessionId, deletingUserName, contentType, contentId, catalogName, displayName);
        }
        
        public IUserContent[] GetTopDownloaded(out int numPages, out int itemsCount, eContentType contentType, int pageNumber, int maxPageSize, eLanguage language) {
            return base.Channel.GetTopDownloaded(out numPages, out itemsCount, contentType, pageNumber, maxPageSize, language);
        }
        
        public string GetContentFavorited(string sessionId, eContentType contentType, long contentId, long catalogId) {
            return base.Channel.GetContentFavorited(sessionId, contentType, contentId, catalogId);
        }
        
        public long[] GetInvitedUsers(string sessionId, long profileId) {
            return base.Channel.GetInvitedUsers(sessionId, profileId);
        }
        
        public void AcceptInvitation(string sessionId, long profileId, long invitedBy) {
            base.Channel.AcceptInvitation(sessionId, profileId, invitedBy);
        }
        
        public bool AddAComment(out string contentContributor, string sessionid, eContentType contenttype, int contentid, string enduser, string title, string body, int rating, System.DateTime starttime, eLanguage language) {
            return base.Channel.AddAComment(out contentContributor, sessionid, contenttype, contentid, enduser, title, body, rating, starttime, language);
        }
        
        public void AddAlternativeModel(string sessionId, int partId, int catalogId, int isAlternativeForPartId, int isAlternativeForCatalogId, int submittedBy, string submittedReason) {
            base.Channel.AddAlternativeModel(sessionId, partId, catalogId, isAlternativeForPartId, isAlternativeForCatalogId, submittedBy, submittedReason);
        }
        
        public int AddARequest(string sessionid, long profileid, IRequest request) {
            return base.Channel.AddARequest(sessionid, profileid, request);
        }
        
        public bool AddCategoryToFavorite(string sessionid, string username, eContentType contenttype, int catalogid, int categoryid) {
            return base.Channel.AddCategoryToFavorite(sessionid, username, contenttype, catalogid, categoryid);
        }
        
        public bool AddContentToFavorite(string sessionid, string username, eContentType contenttype, long contentid, int catalogid) {
            return base.Channel.AddContentToFavorite(sessionid, username, contenttype, contentid, catalogid);
        }
        
        public bool AddContentToUserVisited(string sessionid, string username, eContentType contenttype, eContentOperation operation, long contentid, int catalogid) {
            return base.Channel.AddContentToUserVisited(sessionid, username, contenttype, operation, contentid, catalogid);
        }
        
        public int AddMacroRequest(string sessionid, string username, eContentType contenttype, int categoryid, string title, string description, eLanguage language, eSolidWorksVersion swversion, eSolidWorksDocumentType doctype, eMacroProgrammingLanguage proglang, eLanguage userlang, string precondition, string postcondition) {
            return base.Channel.AddMacroRequest(sessionid, username, contenttype, categoryid, title, description, language, swversion, doctype, proglang, userlang, precondition, postcondition);
        }
        
        public int AddModelRequest(string sessionid, string username, eContentType contenttype, int categoryid, string title, string description, eLanguage language, string suppliername, string supplierpartno) {
            return base.Channel.AddModelRequest(sessionid, username, contenttype, categoryid, title, description, language, suppliername, supplierpartno);
        }
        
        public int AddRequest(string sessionid, string username, eContentType contenttype, int categoryid, string title, string description, eLanguage language) {
            return base.Channel.AddRequest(sessionid, username, contenttype, categoryid, title, description, language);
        }
        
        public bool AddRequestComment(string sessionid, string username, int requestid, string title, string body, System.DateTime starttime, eLanguage language) {
            return base.Channel.AddRequestComment(sessionid, username, requestid, title, body, starttime, language);
        }
        
        public bool AddSupplierToFavorite(string sessionid, string username, int catalogid) {
            return base.Channel.AddSupplierToFavorite(sessionid, username, catalogid);
        }
        
        public bool AddUserToFavorite(string sessionid, string username, string favoriteusername) {
            return base.Channel.AddUserToFavorite(sessionid, username, favoriteusername);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignRequestPictureResponse PrivateWSSoap.AssignRequestPicture(AssignRequestPictureRequest request) {
            return base.Channel.AssignRequestPicture(request);
        }
        
        public void AssignRequestPicture(string sessionid, int requestid, byte[] image) {
            AssignRequestPictureRequest inValue = new AssignRequestPictureRequest();
            inValue.sessionid = sessionid;
            inValue.requestid = requestid;
            inValue.image = image;
            AssignRequestPictureResponse retVal = ((PrivateWSSoap)(this)).AssignRequestPicture(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignUserPictureResponse PrivateWSSoap.AssignUserPicture(AssignUserPictureRequest request) {
            return base.Channel.AssignUserPicture(request);
        }
        
        public void AssignUserPicture(string sessionid, string username, eUserImageType imageType, byte[] image) {
            AssignUserPictureRequest inValue = new AssignUserPictureRequest();
            inValue.sessionid = sessionid;
            inValue.username = username;
            inValue.imageType = imageType;
            inValue.image = image;
            AssignUserPictureResponse retVal = ((PrivateWSSoap)(this)).AssignUserPicture(inValue);
        }
        
        public void ClearPartStreamCache(string sessionId, int catalogId, string modelName) {
            base.Channel.ClearPartStreamCache(sessionId, catalogId, modelName);
        }
        
        public void ClearPartStreamCacheForCatalog(string sessionId, int catalogId) {
            base.Channel.ClearPartStreamCacheForCatalog(sessionId, catalogId);
        }
        
        public void DeclineInvitation(string sessionId, long profileId, long invitedBy) {
            base.Channel.DeclineInvitation(sessionId, profileId, invitedBy);
        }
        
        public void DeleteAContact(string sessionId, long profileId, long contactId) {
            base.Channel.DeleteAContact(sessionId, profileId, contactId);
        }
        
        public bool DeleteARequest(string sessionid, int requestid) {
            return base.Channel.DeleteARequest(sessionid, requestid);
        }
        
        public void DeleteContentItem(string sessionId, eContentType contentType, int contentId) {
            base.Channel.DeleteContentItem(sessionId, contentType, contentId);
        }
        
        public int DeleteContentTags(string sessionId, int catalogId, eContentType contentType, int contentId, string endUser, eLanguage language) {
            return base.Channel.DeleteContentTags(sessionId, catalogId, contentType, contentId, endUser, language);
        }
        
        public void DeleteModel(string sessionId, int partId) {
            base.Channel.DeleteModel(sessionId, partId);
        }
        
        public void DeleteRejectedModel(string sessionId, int supplierId, string modelFile) {
            base.Channel.DeleteRejectedModel(sessionId, supplierId, modelFile);
        }
        
        public void DeleteUpdateEvent(string sessionId, int updateEventId) {
            base.Channel.DeleteUpdateEvent(sessionId, updateEventId);
        }
        
        public void DissociateAlternativeModel(string sessionId, int partId, int catalogId, int isAlternativeForPartId, int isAlternativeForCatalogId, bool dissociate, int dissociatedBy, string dissociatedReason) {
            base.Channel.DissociateAlternativeModel(sessionId, partId, catalogId, isAlternativeForPartId, isAlternativeForCatalogId, dissociate, dissociatedBy, dissociatedReason);
        }
        
        public void EditAMacroRequest(string sessionid, int requestid, eContentType contenttype, int categoryid, string title, string description, eSolidWorksVersion swversion, eSolidWorksDocumentType doctype, eMacroProgrammingLanguage proglang, eLanguage userlang, string precondition, string postcondition) {
            base.Channel.EditAMacroRequest(sessionid, requestid, contenttype, categoryid, title, description, swversion, doctype, proglang, userlang, precondition, postcondition);
        }
        
        public void EditAModelRequest(string sessionid, int requestid, eContentType contenttype, int categoryid, string title, string description, string suppliername, string supplierpartno) {
            base.Channel.EditAModelRequest(sessionid, requestid, contenttype, categoryid, title, description, suppliername, supplierpartno);
        }
        
        public void EditARequest(string sessionid, int requestid, eContentType contenttype, int categoryid, string title, string description) {
            base.Channel.EditARequest(sessionid, requestid, contenttype, categoryid, title, description);
        }
        
        public bool FillARequest(string sessionid, int requestid, int contentid) {
            return base.Channel.FillARequest(sessionid, requestid, contentid);
        }
        
        public void FillSupplierRequest(string sessionid, int requestid, int supplierid, long adminid) {
            base.Channel.FillSupplierRequest(sessionid, requestid, supplierid, adminid);
        }
        
        public bool FulfillARequest(string sessionid, string username, int requestid, int contentid) {
            return base.Channel.FulfillARequest(sessionid, username, requestid, contentid);
        }
        
        public IModelDetail[] GetAlternativeModelsByModel(string sessionId, int isAlternativeForPartId, int isAlternativeForCatalogId) {
            return base.Channel.GetAlternativeModelsByModel(sessionId, isAlternativeForPartId, isAlternativeForCatalogId);
        }
        
        public IModelDetail[] GetAlternativeModelsByUser(string sessionId, int submittedBy) {
            return base.Channel.GetAlternativeModelsByUser(sessionId, submittedBy);
        }
        
        public IModelDetail[] GetAlternativeModelsByUserName(string sessionId, string submittedByName) {
            return base.Channel.GetAlternativeModelsByUserName(sessionId, submittedByName);
        }
        
        public ICategoryDetailGroup[] GetCategoryDetails(string sessionId, eContentType contentType, bool includeOfflineCategories, eLanguage language) {
            return base.Channel.GetCategoryDetails(sessionId, contentType, includeOfflineCategories, language);
        }
        
        public ICCSurveyCompany[] GetCCSurveyCompanies(string sessionid, CCSurveyCompanySortOrder sortorder) {
            return base.Channel.GetCCSurveyCompanies(sessionid, sortorder);
        }
        
        public IComment[] GetComments(string sessionid, eContentType contenttype, int contentid, string enduser, eLanguage language) {
            return base.Channel.GetComments(sessionid, contenttype, contentid, enduser, language);
        }
        
        public IComment[] GetCommentsOnUserContent(out int numPages, out int commentCount, string sessionId, string userName, eContentType contentType, int pageNumber, int pageSize) {
            return base.Channel.GetCommentsOnUserContent(out numPages, out commentCount, sessionId, userName, contentType, pageNumber, pageSize);
        }
        
        public IComment[] GetCommentsOnUserRequests(out int numPages, out int commentCount, string sessionId, string userName, eContentType contentType, int pageNumber, int pageSize) {
            return base.Channel.GetCommentsOnUserRequests(out numPages, out commentCount, sessionId, userName, contentType, pageNumber, pageSize);
        }
        
        public IRequest[] GetCommonRequestsByOwner(string sessionid, string username, eContentType contenttype) {
            return base.Channel.GetCommonRequestsByOwner(sessionid, username, contenttype);
        }
        
        public int GetContentContributor(out string contributorUserName, string sessionId, int catalogId, eContentType contentType, int contentId) {
            return base.Channel.GetContentContributor(out contributorUserName, sessionId, catalogId, contentType, contentId);
        }
        
        public IUserContentSearchResults GetContentWithTag(string sessionid, string tag, eContentType contenttype, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid) {
            return base.Channel.GetContentWithTag(sessionid, tag, contenttype, language, totallimit, pagesize, pagenumber, filtercatalogid);
        }
        
        public IUserContentSearchResults GetContentWithTagId(string sessionid, int tagid, long userId, eContentType contenttype, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid) {
            return base.Channel.GetContentWithTagId(sessionid, tagid, userId, contenttype, language, totallimit, pagesize, pagenumber, filtercatalogid);
        }
        
        public IRequest[] GetFilledRequestsAll(string sessionid, string username, eContentType contentType, eLanguage language) {
            return base.Channel.GetFilledRequestsAll(sessionid, username, contentType, language);
        }
        
        public IRequest[] GetFilledRequestsByOwner(string sessionid, string username, eContentType contenttype) {
            return base.Channel.GetFilledRequestsByOwner(sessionid, username, contenttype);
        }
        
        public IRequest[] GetFulfilledRequestsPageByOwner(out int numpages, out int requestcount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize) {
            return base.Channel.GetFulfilledRequestsPageByOwner(out numpages, out requestcount, sessionid, username, contenttype, pagenumber, maxpagesize);
        }
        
        public KeyValuePair[] GetInappropriateCommentReasons(string sessionid, eLanguage language) {
            return base.Channel.GetInappropriateCommentReasons(sessionid, language);
        }
        
        public System.Xml.XmlNode GetKeywords(string sessionid, string enduser, eLanguage language) {
            return base.Channel.GetKeywords(sessionid, enduser, language);
        }
        
        public ISerializableKeyword[] GetModelKeywordsBySupplier(string sessionId, eLanguage language) {
            return base.Channel.GetModelKeywordsBySupplier(sessionId, language);
        }
        
        public ILiveCatalog[] GetLiveCatalogs(string sessionid, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetLiveCatalogs(sessionid, language, enduser, debug);
        }
        
        public int GetModelContributor(out string contributorUserName, string sessionId, int catalogId, int partId) {
            return base.Channel.GetModelContributor(out contributorUserName, sessionId, catalogId, partId);
        }
        
        public IModelDetail GetModelDetailById(string sessionId, int catalogId, int modelId, eLanguage language, string endUser, bool debug) {
            return base.Channel.GetModelDetailById(sessionId, catalogId, modelId, language, endUser, debug);
        }
        
        public ISearchItem[] GetModelsByKeyword(string sessionId, int keywordId, int pageSize, int pageNumber, eLanguage language) {
            return base.Channel.GetModelsByKeyword(sessionId, keywordId, pageSize, pageNumber, language);
        }
        
        public IModelDetail[] GetModelsWithAlternativeBySupplier(string sessionId, int supplierId, int pageNumber, int pageSize, bool includeDissociated) {
            return base.Channel.GetModelsWithAlternativeBySupplier(sessionId, supplierId, pageNumber, pageSize, includeDissociated);
        }
        
        public ISearchResults GetModelsWithTag(string sessionid, string tag, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid, eContentSortOption sortOtpion) {
            return base.Channel.GetModelsWithTag(sessionid, tag, language, totallimit, pagesize, pagenumber, filtercatalogid, sortOtpion);
        }
        
        public ISearchResults GetModelsWithTagId(string sessionid, int tagid, long userId, eLanguage language, int totallimit, int pagesize, int pagenumber, int filtercatalogid, eContentSortOption sortOtpion) {
            return base.Channel.GetModelsWithTagId(sessionid, tagid, userId, language, totallimit, pagesize, pagenumber, filtercatalogid, sortOtpion);
        }
        
        public ITag[] GetModelTagsBySupplier(string sessionId, eLanguage language) {
            return base.Channel.GetModelTagsBySupplier(sessionId, language);
        }
        
        public IRequest[] GetOpenRequestsPageByOwner(out int numpages, out int requestcount, string sessionid, string username, eContentType contenttype, int pagenumber, int maxpagesize) {
            return base.Channel.GetOpenRequestsPageByOwner(out numpages, out requestcount, sessionid, username, contenttype, pagenumber, maxpagesize);
        }
        
        public int GetOwnerModelForFeature(out int modelId, out int featPos, string sessionid, int featureId) {
            return base.Channel.GetOwnerModelForFeature(out modelId, out featPos, sessionid, featureId);
        }
        
        public IInputParameter[] GetParameterValuesByPartNumber(string sessionid, string model, string partNumber, eLanguage language, string enduser, bool debug) {
            return base.Channel.GetParameterValuesByPartNumber(sessionid, model, partNumber, language, enduser, debug);
        }
        
        public int GetParentId(string sessionId, eContentType contentType, int categoryId) {
            return base.Channel.GetParentId(sessionId, contentType, categoryId);
        }
        
        public string GetPartnerModelUrl(string sessionId, string partnerName, string partnerPartId) {
            return base.Channel.GetPartnerModelUrl(sessionId, partnerName, partnerPartId);
        }
        
        public ITag[] GetPopularTags(string sessionid, eLanguage language) {
            return base.Channel.GetPopularTags(sessionid, language);
        }
        
        public IUserContent[] GetRecentContent(string sessionid, eContentType contenttype, int numberofitems, eLanguage language) {
            return base.Channel.GetRecentContent(sessionid, contenttype, numberofitems, language);
        }
        
        public IUserContent[] GetRecentContentByTimeSpan(string sessionid, eContentType contenttype, System.TimeSpan spantocheck, eLanguage language) {
            return base.Channel.GetRecentContentByTimeSpan(sessionid, contenttype, spantocheck, language);
        }
        
        public ISearchItem[] GetRecentModels(string sessionid, int numberofmodels, eLanguage language) {
            return base.Channel.GetRecentModels(sessionid, numberofmodels, language);
        }
        
        public ISearchItem[] GetRecentModelsByTimeSpan(string sessionid, System.TimeSpan spantocheck, eLanguage language) {
            return base.Channel.GetRecentModelsByTimeSpan(sessionid, spantocheck, language);
        }
        
        public IRequest[] GetRecentRequests(string sessionid, eContentType contenttype, int numberofrequests, bool onlyOpenRequests, eLanguage language) {
            return base.Channel.GetRecentRequests(sessionid, contenttype, numberofrequests, onlyOpenRequests, language);
        }
        
        public ITransactionDetail[] GetRecentTransactions(string sessionId, int returnCount, long transactionId) {
            return base.Channel.GetRecentTransactions(sessionId, returnCount, transactionId);
        }
        
        public IRejectedModel[] GetRejectedModels(string sessionId, int supplierId) {
            return base.Channel.GetRejectedModels(sessionId, supplierId);
        }
        
        public IRequest GetRequestById(string sessionid, int requestid) {
            return base.Channel.GetRequestById(sessionid, requestid);
        }
        
        public IComment[] GetRequestComments(string sessionid, int requestid, eLanguage language) {
            return base.Channel.GetRequestComments(sessionid, requestid, language);
        }
        
        public IRequest[] GetRequestFilledByUser(string sessionid, string username) {
            return base.Channel.GetRequestFilledByUser(sessionid, username);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRequestPictureResponse PrivateWSSoap.GetRequestPicture(GetRequestPictureRequest request) {
            return base.Channel.GetRequestPicture(request);
        }
        
        public byte[] GetRequestPicture(string sessionid, int requestid) {
            GetRequestPictureRequest inValue = new GetRequestPictureRequest();
            inValue.sessionid = sessionid;
            inValue.requestid = requestid;
            GetRequestPictureResponse retVal = ((PrivateWSSoap)(this)).GetRequestPicture(inValue);
            return retVal.GetRequestPictureResult;
        }
        
        public IRequest[] GetRequestPostedByUser(string sessionid, string username) {
            return base.Channel.GetRequestPostedByUser(sessionid, username);
        }
        
        public ISupplierCategoryList[] GetSupplierCategories(string sessionid, string enduser, int catalogid, eLanguage language) {
            return base.Channel.GetSupplierCategories(sessionid, enduser, catalogid, language);
        }
        
        public ISupplierCategory GetSupplierCategory(string sessionid, string enduser, int categoryid, int catalogid, eLanguage language) {
            return base.Channel.GetSupplierCategory(sessionid, enduser, categoryid, catalogid, language);
        }
        
        public ISupplierDisSettings GetSupplierDisplaySettings(string sessionid, string enduser, bool debug) {
            return base.Channel.GetSupplierDisplaySettings(sessionid, enduser, debug);
        }
        
        public ISupplierCategoryList[] GetSuppliersByKeyword(string sessionid, string enduser, int keywordid, eLanguage language) {
            return base.Channel.GetSuppliersByKeyword(sessionid, enduser, keywordid, language);
        }
        
        public int GetSupplierModelCount(out int offlineModelCount, string sessionId, int catalogId) {
            return base.Channel.GetSupplierModelCount(out offlineModelCount, sessionId, catalogId);
        }
        
        public ITag[] GetTagsByContentType(string sessionId, eLanguage language, eContentType type, int catalogId, int categoryId) {
            return base.Channel.GetTagsByContentType(sessionId, language, type, catalogId, categoryId);
        }
        
        public ITagItem[] GetTagsForContent(string sessionid, eContentType contenttype, int contentid, string enduser, eLanguage language) {
            return base.Channel.GetTagsForContent(sessionid, contenttype, contentid, enduser, language);
        }
        
        public IContributor[] GetTopContributorForRequest(string sessionid, System.TimeSpan spantocheck, eLanguage language) {
            return base.Channel.GetTopContributorForRequest(sessionid, spantocheck, language);
        }
    }
}

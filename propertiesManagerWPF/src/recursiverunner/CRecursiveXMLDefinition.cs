using System.Xml;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Names of the part-number document the generator writes and the processor reads. The head,
    /// control list, count, timestamp and table elements carry their own tag name as an ID
    /// attribute, which the DTD declares so GetElementById finds them.
    /// </summary>
    public static class CRecursiveXMLDefinition
    {
        public const string ROOTTAG = "data";
        public const string ATTRID = "id";

        public const string HEADTAG = "head";
        public const string CONTROLLISTTAG = "controls";
        public const string CONTROLTAG = "control";
        public const string COUNTTAG = "count";
        public const string TIMESTAMP = "timestamp";
        public const string TABLETAG = "table";
        public const string ROWTAG = "row";
        public const string COLUMNTAG = "col";

        public const string TRUEVALUE = "true";
        public const string HEAD_ATTR_PARTNUMBERGENERATED = "partnumbers";

        // A cell names its control by the same attribute, so rows are read with the control's name.
        public const string CONTROL_ATTR_CONTROLID = "xid";
        public const string CONTROL_ATTR_NAME = "name";
        public const string CONTROL_ATTR_DTNAME = "dtname";
        public const string CONTROL_ATTR_DRIVEN = "driven";
        public const string CONTROL_ATTR_PARTNUMBER = "partnumber";
        public const string CONTROL_ATTR_CONFIGURATION = "configuration";

        public const string COUNT_ATTR_TOTAL = "total";
        public const string COUNT_ATTR_TESTED = "tested";
        public const string COUNT_ATTR_FAILED = "failed";
        public const string COUNT_ATTR_SAVED = "saved";
        public const string COUNT_ATTR_SAVE_FAILED = "savefailed";
        public const string COUNT_ATTR_LASTTESTTIME = "lasttest";
        public const string COUNT_ATTR_LASTSAVETIME = "lastsave";

        public const string TIMESTAMP_ATTR_VALUE = "value";

        public const string ROW_ATTR_WEIGHT = "weight";
        public const string ROW_ATTR_STATUS = "status";
        public const string ROW_ATTR_SAVE_STATUS = "savestatus";
        public const string ROW_ATTR_STATUS_SUCCEEDED = "Succeeded";
        public const string ROW_ATTR_STATUS_FAILED = "Failed";
        public const string ROW_ATTR_CONFIG_ID = "configid";
        public const string ROW_ATTR_FILE_LOC = "file";

        public const string COLUMN_ATTR_ID = CONTROL_ATTR_CONTROLID;
        public const string COLUMN_ATTR_VALUE = "value";

        public const string DTD =
            "<!ELEMENT " + ROOTTAG + " ANY>" +
            "<!ELEMENT " + HEADTAG + " ANY><!ATTLIST " + HEADTAG + " " + ATTRID + " ID #IMPLIED>" +
            "<!ELEMENT " + CONTROLLISTTAG + " ANY><!ATTLIST " + CONTROLLISTTAG + " " + ATTRID + " ID #IMPLIED>" +
            "<!ELEMENT " + COUNTTAG + " ANY><!ATTLIST " + COUNTTAG + " " + ATTRID + " ID #IMPLIED>" +
            "<!ELEMENT " + TIMESTAMP + " ANY><!ATTLIST " + TIMESTAMP + " " + ATTRID + " ID #IMPLIED>" +
            "<!ELEMENT " + TABLETAG + " ANY><!ATTLIST " + TABLETAG + " " + ATTRID + " ID #IMPLIED>";

        /// <summary>
        /// A document of another format (other root, no doctype) is refused, so it gets generated
        /// again.
        /// </summary>
        public static bool isValidFormat(XmlDocument xml)
        {
            return xml != null && xml.DocumentElement != null && xml.DocumentType != null
                && xml.DocumentElement.Name == ROOTTAG && xml.DocumentType.Name == ROOTTAG;
        }
    }
}

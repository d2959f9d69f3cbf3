using System.Xml;
using System.Text.RegularExpressions;

namespace propertiesManagerWPF {
    class AuthoringDataRuleParser {
        private XmlDocument iAuthoringData;
        private XmlDocument i3DCCXml;

    #region Constructors and Destructors
        //constructor
        public AuthoringDataRuleParser(XmlDocument authoringData, XmlDocument newXml) {
            iAuthoringData = authoringData;
            i3DCCXml = newXml;
        }
    #endregion Constructors and Destructors

    #region Public methods
        //parser swx rule and convert it to a rule in 3DCC
        public bool parseRule(XmlElement valuesLookup, string rule) {

            // Always returns false and leaves valuesLookup untouched.
            return false;
        }

        //parse swx Expression SwxCoreDataFieldValue("ModelName", "PRODUCT_FAMILY_PART"))
        public static bool parseSwxCoreDataFieldValue(string swxCoreDataFieldValue, ref string var, ref string value) {
            // Both arguments must be quoted word characters separated by exactly one comma and one
            // space; on no match the ref values are left untouched.
            string pattern = "^SwxCoreDataFieldValue\\(\"(?<var>\\w*)\", \"(?<value>\\w*)\"\\)$";
            Match match = Regex.Match(swxCoreDataFieldValue, pattern);
            if (!match.Success) {
                return false;
            }

            // The first argument goes to var and the second to value, so
            // "SwxCoreDataFieldValue(\"ModelName\", \"PRODUCT_FAMILY_PART\")" gives var ModelName
            // and value PRODUCT_FAMILY_PART.
            var = match.Result("${var}");
            value = match.Result("${value}");
            return true;
        }

        #endregion Public methods

        #region Private methods
        //swx express SwxFilter("Data", "Ply1Name", "=", SwxRuleValue(PLY1)), convert it to pm expression, return its xmlelement
        private XmlElement iParseSwxFilter(string swxFilter) {
            // The op group accepts any characters except a double quote, so symbolic operators such
            // as "=" match this pattern.
            string pattern = "^SwxFilter\\(\"(?<table>\\w*)\", \"(?<column>\\w*)\", \"(?<op>[^\"]*)\", (?<value>\\w*(?:\\(\\w*\\))?)\\)$";
            Match match = Regex.Match(swxFilter, pattern);
            if (!match.Success) {
                return null;
            }

            XmlElement filterElement = i3DCCXml.CreateElement("Filter");
            filterElement.SetAttribute("table", match.Result("${table}"));
            filterElement.SetAttribute("column",match.Result("${column}"));
            filterElement.SetAttribute("operator",iParserSwxOperation(match.Result("${op}")));

            //parse swx rule value
            XmlElement ruleValueElement = iParseSwxRuleValue(match.Result("${value}"));
            // The filter is returned without a GetValue child when the value is not in
            // SwxRuleValue form.
            if (ruleValueElement != null) {
                filterElement.AppendChild(ruleValueElement);
            }

            return filterElement;
        }

        //parse swx expression SwxRuleValue(CONTROL_ID), convert it to pm's expression, return its value
        private XmlElement iParseSwxRuleValue(string swxRuleValue) {
            string pattern = "^SwxRuleValue\\((?<controlid>\\w*)\\)$";
            Match match = Regex.Match(swxRuleValue, pattern);
            if (!match.Success) {
                return null;
            }

            XmlElement ruleValueElement = i3DCCXml.CreateElement("GetValue");
            ruleValueElement.SetAttribute("controlId", match.Result("${controlid}"));
            return ruleValueElement;
        }

        //convert swx operation to 3DCC
        private static string iParserSwxOperation(string swxop) {
            // Unrecognised operators fall back to EQ rather than failing.
            string op = "EQ";
            if (swxop == "=") {
                op = "EQ";
            }
            else if (swxop == ">") {
                op = "GT";
            }
            else if (swxop == ">=") {
                op = "GTE";
            }
            else if (swxop == "<") {
                op = "LT";
            }
            else if (swxop == "<=") {
                op = "LTE";
            }
            else if (swxop == "!=") {
                op = "NE";
            }
            return op;
        }
        #endregion Private methods
    }
}

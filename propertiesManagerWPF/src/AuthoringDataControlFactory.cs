/*
 * Turns a control kind name into an empty element, created in the second XML document, whose tag
 * is the matching 3DCC control name. The constructor fills a map from the private control kinds to
 * tag names, and createControlElement matches the name case-insensitively to a kind and looks its
 * tag up in that map.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace propertiesManagerWPF {
    //control factory that convert swx control to PropertiesManager 3DCC control
    class AuthoringDataControlFactory {
        private XmlDocument iAuthoringData;
        private XmlDocument i3DCCXml;
        /// <summary>
        /// Filled once in the constructor with an entry for every control kind, so the lookup in
        /// createControlElement finds each kind that iGuessControlType can return.
        /// </summary>
        private Dictionary<controlType_e, string> iControlNameMap = new Dictionary<controlType_e, string>();

        private enum controlType_e {
            UNKNOWN
            , COMBO,
            EDIT,
            STATIC,
            HIDDEN,
            DISABLED,
            CHECK,
        }

        //constructor
        public AuthoringDataControlFactory(XmlDocument authoringData, XmlDocument newXml) {
            iAuthoringData = authoringData;
            i3DCCXml = newXml;

            iControlNameMap[controlType_e.UNKNOWN] = "unknown";
            iControlNameMap[controlType_e.COMBO] = "ComboBox";
            iControlNameMap[controlType_e.EDIT] = "Numeric";
            iControlNameMap[controlType_e.STATIC] = "ComboBox";  // in case of static presents, we cannot use static since its readonly
            iControlNameMap[controlType_e.HIDDEN] = "ComboBox";
            iControlNameMap[controlType_e.DISABLED] = "ComboBox";
            iControlNameMap[controlType_e.CHECK] = "ComboBox";
        }

        //get control element per control name
        public XmlElement createControlElement(string controlNameIn) {
            // An unrecognised name yields null rather than an element, so the caller has to check
            // the result.
            controlType_e type = iGuessControlType(controlNameIn);
            if (type == controlType_e.UNKNOWN) {
                return null;
            }
            // The element is only created in the target document, not appended anywhere. For
            // example "Edit" becomes EDIT and gives an element named "Numeric", while "static"
            // gives "ComboBox".
            XmlElement theElement = i3DCCXml.CreateElement(iControlNameMap[type]);
            return theElement;
        }

        private static controlType_e iGuessControlType(string controlNameIn) {
            controlType_e type = controlType_e.UNKNOWN;
            // Upper-casing makes the match case-insensitive, so "Combo" and "COMBO" both map to
            // COMBO. Only exact whole names match, so "checkbox" stays UNKNOWN because only
            // "check" maps to CHECK. A null name throws here.
            string controlName = controlNameIn.ToUpper();
            if ("COMBO" == controlName) {
                type = controlType_e.COMBO;
            }
            else if ("EDIT" == controlName) {
                type = controlType_e.EDIT;
            }
            else if ("STATIC" == controlName) {
                type = controlType_e.STATIC;
            }
            else if ("HIDDEN" == controlName) {
                type = controlType_e.HIDDEN;
            }
            else if ("DISABLED" == controlName) {
                type = controlType_e.DISABLED;
            }
            else if ("CHECK" == controlName) {
                type = controlType_e.CHECK;
            }
            return type;
        }
    }
}

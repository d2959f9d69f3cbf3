/*
 * Builds a PropertiesManager document from SolidWorks-style authoring XML. The constructor lays
 * out a sheet holding a 3DCC page and a tables element in the target XML, and convert then reads
 * the authoring data's rule_def entries. Each usable rule becomes a combo box or check box whose
 * values lookup reads one column of a single table, and each control is filtered by the values of
 * every control created before it. Finally every rec of the first core_data_table becomes a table
 * row whose column names match those lookups. Any exception during parsing is reported in a
 * message box, and convert returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace propertiesManagerWPF
{
    //class to convert authoring data to component's xml format
    class AuthoringDataConvertor
    {
        #region Private types

        private enum controlType_e
        {
            UNKNOWN,
            COMBO,
        }

        #endregion Private types

        #region Une classe pour convertir les donnees ecrites pour SolidWorks en donnees pour PropertiesManager.

        /// <summary>
        /// Set by convert before parsing begins, and read only by iParseAuthoringData.
        /// </summary>
        private XmlDocument iAuthoringData;
        private PMDocument iPMDoc;
        private PMSheet iPMSheet;
        private PMPage3DCC iPMPage;
        private PMTables iPMTables;
        /// <summary>
        /// Counter for iGetNextID, so the first generated id is "id_1".
        /// </summary>
        private int iNextID = 1;

        #endregion Une classe pour convertir les donnees ecrites pour SolidWorks en donnees pour PropertiesManager.

        //constructor
        public AuthoringDataConvertor(ref XmlDocument newXml, DTFormsComponentWin_c theWindow)
        {
            #region Constructeur.

            //create new document
            iPMDoc = new PMDocument(new PMElementHelper());
            iPMDoc.document = newXml;
            // The 3DCC page and the tables element are both created under this sheet, and every
            // later element is added through it.
            iPMSheet = PMSheet.AddNewSheet(iPMDoc, theWindow);
            iPMPage = PMPage3DCC.AddNewPage3DCC(iPMSheet, iPMSheet);
            iPMTables = PMTables.AddNewTables(iPMSheet, iPMSheet, -1);
            // Marks the tables as read from a design table.
            iPMTables.readFromDesignTable = "true";

            #endregion Constructeur.
        }

        //parse authoring data and write data to this component's xml
        public bool convert(XmlDocument authoringData)
        {
            #region Decoder a donnees ecrites pour SolidWorks et le convertir a notre format.

            //assing authoring data
            iAuthoringData = authoringData;
            // Any exception from parsing, such as a missing display_name or a duplicate control
            // id, ends up here. The method then returns false, and the elements already added to
            // the target XML are left in place.
            try
            {
                //now parse authoring data and create the conrespondin entries
                iParseAuthoringData();
            }
            catch (Exception e)
            {
                PMDebug.messageBox("AuthoringData3DCCConvertor Error: " + e.Message);
                return false;
            }

            #endregion Decoder a donnees ecrites pour SolidWorks et le convertir a notre format.

            return true;
        }

        private void iParseAuthoringData()
        {
            #region Interpreter les donnees ecrites pour SolidWorks.

            //only for "table_row_defs"
            bool isTableRowDef = false;
            // A single rule_def with id "999" switches the whole conversion to the design table
            // layout: the table id becomes "DesignTable", and lookups, filters and row columns use
            // the names stored in dicColId2.
            foreach (XmlElement ruleDef in iAuthoringData.GetElementsByTagName("rule_def"))
            {
                if (ruleDef.GetAttribute("id").Equals("999"))
                {
                    isTableRowDef = true;
                    break;
                }
            }

            //Mapping table column id to 3dcc column id.
            Dictionary<string, string> dicColId = new Dictionary<string, string>();

            //Reverse, mapping 3dcc column id to table column id.
            Dictionary<string, string> dicColId2 = new Dictionary<string, string>();

            //Table column lookup vars.
            string controlId = "";
            string tableColumnId = "";
            string controlColumnName = "";

            // One table is created per parse, and every row added at the end goes into it.
            PMTable iPMTable = PMTable.AddNewTable(iPMSheet, iPMTables);
            if (isTableRowDef)
            {
                iPMTable.id = "DesignTable";
            }
            else
            {
                iPMTable.id = "Data";
            }

            // Holds the controls in creation order, so each new control can filter on all the
            // controls made before it.
            var visibleElmentList = new List<PMVisibleElement>();

            //enumerate all the rules
            foreach (XmlElement ruleDef in iAuthoringData.GetElementsByTagName("rule_def"))
            {
                //parse rule
                if (!(ruleDef.GetAttribute("id").Equals("999") || iGetElementByTagName(ruleDef, "swparameter") == null || !iGetElementByTagName(ruleDef, "swparameter").InnerText.Equals("")))
                {
                    // Reached only when the rule is not "999" and has exactly one swparameter
                    // whose text is empty. A rule with a missing or repeated swparameter (the
                    // helper returns null) or with non-empty text is kept.
                    continue;
                }

                //get all information we needed
                XmlElement control = iGetElementByTagName(ruleDef, "control");
                XmlElement displayName = iGetElementByTagName(ruleDef, "display_name");
                XmlElement displayData = iGetElementByTagName(ruleDef, "display_data");
                XmlElement swparameter = iGetElementByTagName(ruleDef, "swparameter");

                // Hidden and disabled rules produce no control. If there is no single control
                // element, control is null and this line throws, which convert reports.
                if (string.Compare(control.InnerText, "hidden", true, CultureInfo.CurrentCulture) == 0 || string.Compare(control.InnerText, "disabled", true, CultureInfo.CurrentCulture) == 0)
                {
                    continue;
                }

                string destination = "";
                if (swparameter != null)
                {
                    destination = swparameter.InnerText;
                }

                // The prefix check ignores case, but Replace does not. For example "state@Part1"
                // becomes "$STATE@Part1".
                if (destination.StartsWith("state@", true, CultureInfo.CurrentCulture))
                {
                    destination = destination.Replace("state", "$STATE");
                }

                //get control value and column name
                AuthoringDataRuleParser.parseSwxCoreDataFieldValue(displayData.InnerText, ref controlId, ref tableColumnId);

                //change ruleDef column name for table last row
                if (ruleDef.GetAttribute("id").Equals("999"))
                {
                    controlColumnName = "RowName";
                }
                else
                {
                    // Strips every character that is not a word character or a hyphen, so
                    // "$STATE@Part1" becomes the column name "STATEPart1".
                    controlColumnName = Regex.Replace(destination, "[^\\w-]+", "");
                }

                //create corresponding 3dcontrol
                PMVisibleElement theControl = null;
                // Only combo, static and checkbox rules produce a control. Other kinds, such as
                // edit, leave theControl null, and the rest of the rule is skipped.
                if (string.Compare(control.InnerText, "combo", true, CultureInfo.CurrentCulture) == 0 || string.Compare(control.InnerText, "static", true, CultureInfo.CurrentCulture) == 0)
                {
                    theControl = PMComboBox3DCC.AddNewComboBox3DCC(iPMSheet, iPMPage);
                }
                else if (string.Compare(control.InnerText, "checkbox", true, CultureInfo.CurrentCulture) == 0)
                {
                    theControl = PMCheckBox3DCC.AddNewCheckBox3DCC(iPMSheet, iPMPage);
                }
                //now set its id and destination
                if (theControl != null)
                {
                    theControl.name = displayName.InnerText;

                    //store control id
                    if (ruleDef.GetAttribute("id").Equals("999"))
                    {
                        // The row-definition rule always gets the fixed id "id_999", so a second
                        // "999" rule would collide when it is added to dicColId.
                        theControl.id = "id_999";
                    }

                    // Without an swparameter, the destination is not set.
                    if (swparameter != null && swparameter != null)
                    {
                        if (theControl is PMComboBox3DCC)
                        {
                            (theControl as PMComboBox3DCC).destination = destination;
                        }
                        else
                        {
                            (theControl as PMCheckBox3DCC).destination = destination;
                        }
                    }
                    // tableColumnId comes from the display_data parse above. For example,
                    // SwxCoreDataFieldValue("ModelName", "PRODUCT_FAMILY_PART") gives
                    // "PRODUCT_FAMILY_PART", the rec attribute that is read later. If the text
                    // does not match, the value from the previous rule is kept. A repeated control
                    // id throws here.
                    dicColId.Add(theControl.id, tableColumnId);
                    if (ruleDef.GetAttribute("id").Equals("999"))
                    {
                        // The "_col" key holds the design table column name for this control,
                        // which is "RowName" for rule "999" and the cleaned destination otherwise.
                        dicColId2.Add(theControl.id + "_col", "RowName");
                    }
                    else
                    {
                        dicColId2.Add(theControl.id + "_col", controlColumnName);
                    }

                    //Now store lookup table
                    if (theControl is PMComboBox3DCC)
                    {
                        // Removes any existing lookup node before the new lookup is added below,
                        // so the control ends up with just that one.
                        if ((theControl as PMComboBox3DCC).valuesLookup != null)
                        {
                            (theControl as PMComboBox3DCC).valuesLookup.RemoveElementNode();
                        }
                    }
                    else if (theControl is PMCheckBox3DCC)
                    {
                        if ((theControl as PMCheckBox3DCC).valuesLookup != null)
                        {
                            (theControl as PMCheckBox3DCC).valuesLookup.RemoveElementNode();
                        }
                    }

                    PMValuesLookup theLookup = PMValuesLookup.AddNewValuesLookup(iPMSheet, theControl, -1);

                    // The lookup column name must equal the column name given to this control in
                    // the rows built at the end: the dicColId2 name in design table mode, or id +
                    // "_lookupColumn" otherwise.
                    if (isTableRowDef)
                    {
                        theLookup.table = "DesignTable";
                        var lookupColumn = PMColumnLookup.AddNewColumnLookup(iPMSheet, theLookup);
                        lookupColumn.name = dicColId2[theControl.id + "_col"];
                    }
                    else
                    {
                        theLookup.table = "Data";
                        var lookupColumn = PMColumnLookup.AddNewColumnLookup(iPMSheet, theLookup);
                        lookupColumn.name = theControl.id + "_lookupColumn";
                    }

                    // The first control gets no rules. Each later control gets one intersected EQ
                    // filter per earlier control, so the third control is narrowed by the current
                    // values of the first two.
                    if (visibleElmentList.Count > 0)
                    {
                        PMRules theRules = PMRules.AddNewRules(iPMSheet, theLookup);
                        theRules.join = "intersect";

                        foreach (PMVisibleElement element in visibleElmentList)
                        {
                            PMFilter theFilter = PMFilter.AddNewFilter(iPMSheet, theRules);
                            if (isTableRowDef)
                            {
                                theFilter.table = "DesignTable";
                                theFilter.column = dicColId2[element.id + "_col"];
                            }
                            else
                            {
                                theFilter.table = "Data";
                                theFilter.column = element.id + "_lookupColumn";
                            }
                            // Each filter compares its column with the value read live from the
                            // earlier control through GetValue.
                            theFilter.theOperator = "EQ";

                            var theGetValue = PMGetValue.AddNewGetValue(iPMSheet, theFilter);
                            theGetValue.controlId = element.id;
                        }
                    }

                    // Added only after its filters are built, so a control never filters on
                    // itself.
                    visibleElmentList.Add(theControl);
                }
            }
            #endregion Interpreter les donnees ecrites pour SolidWorks.

            #region Revoir les definition de tables.

            // Only the first core_data_table is used. If there is none, tableElement is null and
            // the loop below throws.
            XmlElement tableElement = (iAuthoringData.GetElementsByTagName("core_data_table")[0]) as XmlElement;

            //now insert table rows to our table
            foreach (XmlElement tableRow in tableElement.GetElementsByTagName("rec"))
            {
                //create new row
                PMRow theRow = PMRow.AddNewRow(iPMSheet, iPMTable);
                // Adds one column per control, in dicColId order, so every row has the same
                // columns that the lookups and filters name.
                foreach (KeyValuePair<string, string> pair in dicColId)
                {
                    PMColumn theColumn = PMColumn.AddNewColumn(iPMSheet, theRow);
                    // A rec without that attribute gives an empty value rather than an error.
                    theColumn.theValue = tableRow.GetAttribute(pair.Value);
                    if (isTableRowDef)
                    {
                        theColumn.name = dicColId2[pair.Key + "_col"];
                    }
                    else
                    {
                        theColumn.name = pair.Key + "_lookupColumn";
                    }
                }
            }

            #endregion Revoir les definition de tables.
        }

        /// <summary>
        /// GetElementsByTagName searches all descendants, not just direct children. The result is
        /// null unless exactly one element matches, so a duplicated tag counts as missing.
        /// </summary>
        private XmlElement iGetElementByTagName(XmlElement parent, string tag)
        {
            #region Method ayant pour but de fournir un element. (Peut-etre une fonction surcharge de XmlElement objet ?)

            XmlNodeList list = parent.GetElementsByTagName(tag);
            if (list.Count != 1)
            {
                return null;
            }

            return list.Item(0) as XmlElement;

            #endregion Method ayant pour but de fournir un element. (Peut-etre une fonction surcharge de XmlElement objet ?)
        }

        /// <summary>
        /// Returns "" when the tag is missing or repeated, so callers cannot tell that apart from
        /// an empty element.
        /// </summary>
        private string iGetElementValueByTagName(XmlElement parent, string tag)
        {
            XmlElement theElement = iGetElementByTagName(parent, tag);
            if (theElement == null)
            {
                return "";
            }
            return theElement.InnerText;
        }

        /// <summary>
        /// Post-increment returns the current number and then advances it, giving "id_1", then
        /// "id_2", and so on.
        /// </summary>
        private string iGetNextID()
        {//get next usable id for component name
            return "id_" + iNextID++.ToString();
        }
    }
}

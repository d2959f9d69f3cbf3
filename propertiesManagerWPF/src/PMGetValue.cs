/*
 * Resolves a value from another control on the sheet, optionally looked up through a combo box's
 * value table. It keeps the source control id and an optional column name as attributes, and
 * evaluate produces the current string that PMFilter compares against.
 */
using System;
using System.Xml;

namespace propertiesManagerWPF
{
   public class PMGetValue : PMLogicalNode
    {
        public PMGetValue(XmlElement element, PMSheet inputSheet) : base()
        {            
            xmlElement = element;
            sheet = inputSheet;
            m_id = inputSheet.GetNextLocalId();
            controlId = element.GetAttribute("controlId");
            column = element.GetAttribute("column");
        }

        protected PMGetValue(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("GetValue");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            controlId = "";
            column = "";
            placementParent = parentNode;
        }

        public static PMGetValue AddNewGetValue(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewGetValue(inputSheet, parentNode, -1);
        }

        public static PMGetValue AddNewGetValue(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMGetValue newGetValue = new PMGetValue(inputSheet, parentNode);
            AddNewElementNode(newGetValue, inputSheet, parentNode, placementIndex);
            return newGetValue;
        }

        public string controlId
        {
            get
            {                
                return m_controlId; 
            }
            set
            {
                xmlElement.SetAttribute("controlId", value);
                m_controlId = value;
            }
        }

        public string column
        {
            get
            {                
                return m_column;
            }
            set
            {
                xmlElement.SetAttribute("column", value);
                m_column = value;
            }
        }

        /// <summary>
        /// With no column, this returns the control's CurrentValue. With a column, only a
        /// PMComboBox source is handled. The row of its valuesLookup table whose lookup cell equals
        /// the current selection supplies columns[column] as text, and the first such row wins.
        /// Other controls with a column, no matching row, and any exception (missing control, table
        /// or cell) all give null.
        /// </summary>
        public string evaluate()
        {
            try
            {
                PMVisibleElement inputVisibleElement = sheet.GetIdElement(controlId) as PMVisibleElement;
                if (column == null || column.Equals(""))
                    return inputVisibleElement.CurrentValue;
                else
                {
                    if (inputVisibleElement is PMComboBox)
                    {
                        PMTable valueTable = sheet.GetIdElement((inputVisibleElement as PMComboBox).valuesLookup.table) as PMTable;
                        foreach (PMRow inputRow in valueTable.rows.Values)
                        {
                            if (inputRow.getCell((inputVisibleElement as PMComboBox).valuesLookup.column).theValue.Equals(inputVisibleElement.CurrentValue))
                                return inputRow.columns[column].ToString();
                        }
                    }
                }

                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }

        private string m_controlId;
        private string m_column;
    }
}

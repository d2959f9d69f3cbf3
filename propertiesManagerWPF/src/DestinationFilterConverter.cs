using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System;
using System.Windows.Data;

namespace propertiesManagerWPF {
    /// <summary>
    /// Filter converter for design table variables that shows only variable that don't still have
    /// a current destination.  Meaning that if the variables is the same as the current element's destination
    /// (itself) or hasn't been chosen it shows in the list. 
    /// </summary>
    class DestinationFilterConverter : IValueConverter
    {
        private CultureInfo m_culture = CultureInfo.CurrentCulture;
        private PMVisibleElement m_current = null;  //my parent element

        public DestinationFilterConverter() {
        }

        #region IConverter Members
        /// <summary>
        /// Returns null when the value is not a PMVisibleElement.
        /// </summary>
        public object Convert(object value, System.Type targetType, 
                           object parameter, System.Globalization.CultureInfo culture) {

            m_current = value as PMVisibleElement;
            List<string> filteredList = null;
            List<string> prependFront = null;

            if (m_current != null) {
                //gather list of children with no destination but are not me
                if (value is PMNumeric3DCC) {
                    filteredList = getNumericList(DesignTable.Instance.Columns, false);
                }
                else if (value is PMCheckBox3DCC) {
                    filteredList = getStateList(DesignTable.Instance.Columns, false);
                }
                else {
                    filteredList = getList(DesignTable.Instance.Columns, false);
                }

                //if my destination is not in the list, put the selection prompt in front of the variables
                if (m_current != null && filteredList != null && !iIsInList(filteredList, m_current.destination)) {
                    string namePrompt = (m_current.sheet.m_pmWindow as System.Windows.FrameworkElement).FindResource("dtVariableSelectionPrompt").ToString();
                    prependFront = new List<string>();
                    prependFront.Add(namePrompt);
                    foreach (string varName in filteredList) {
                        prependFront.Add(varName);
                    }
                }
                else {
                    prependFront = filteredList;
                }
            }
            return prependFront;
        }

        /// <summary>
        /// Set duplicates to true to include variables already used by other elements.
        /// </summary>
        public List<string> getList(OrderedDictionary originalList, bool duplicates) {
            List<string> filteredList = new List<string>();

            foreach (System.Collections.DictionaryEntry entry in originalList) {
                //don't add dt headers that are not valid variable `names, those will filter out when saving
                //with designtable.write(sheet, idlist)
                string varName = entry.Key.ToString();
                if (DesignTable.Instance.isValidDTVariable(varName, true)) {
                    if (duplicates || !varUsed(varName)) {
                        //add all items if there is no restraint or new item, if existing not used
                        filteredList.Add(varName);
                    }
                }
            }

            return filteredList;
        }

        public List<string> getStateList(OrderedDictionary originalList, bool duplicates) {
            List<string> filteredList = new List<string>();

            foreach (System.Collections.DictionaryEntry entry in originalList) {
                //don't add dt headers that are not valid variable `names, those will filter out when saving
                //with designtable.write(sheet, idlist)
                string varName = entry.Key.ToString();
                if (DesignTable.Instance.isValidDTStateVariable(varName)) {
                    if (duplicates || !varUsed(varName)) {
                        //add all items if there is no restraint or new item, if existing not used
                        filteredList.Add(varName);
                    }
                }
            }

            return filteredList;
        }

        /// <summary>
        /// Uses the same validity check as getList, so the two return the same entries.
        /// </summary>
        public List<string> getNumericList(OrderedDictionary originalList, bool duplicates) {
            List<string> filteredList = new List<string>();

            foreach (System.Collections.DictionaryEntry entry in originalList) {
                //don't add dt headers that are not valid variable `names, those will filter out when saving
                //with designtable.write(sheet, idlist)
                string varName = entry.Key.ToString();
                if (DesignTable.Instance.isValidDTVariable(varName, true)) {
                    if (duplicates || !varUsed(varName)) {
                        //add all items if there is no restraint or new item, if existing not used
                        filteredList.Add(varName);
                    }
                }
            }

            return filteredList;
        }

        /// <summary>
        /// Checks only page3DCC children; an element's own destination does not count as used.
        /// </summary>
        public bool varUsed(string var) {
            if (m_current.sheet.page3DCC != null && m_current.sheet.page3DCC.placementChildList.Count > 0) {
                foreach (PMVisibleElement element in m_current.sheet.page3DCC.placementChildList.Values) {
                    if (element != m_current && element.destination == var) {
                        return true;
                    }
                }
            }

            return false;
        }

        public object ConvertBack(object value, System.Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture) {
            return null;   //we don't convert back
        }
        #endregion

        private bool iIsInList(List<string> filteredList, string value) {
            foreach (string item in filteredList) {
                if(value == item) {  
                    return true;
                }
            }
            return false;
        }
	}
}

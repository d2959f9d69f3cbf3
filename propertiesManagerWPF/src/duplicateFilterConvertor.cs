/*
 * A shared value converter that strips duplicate strings, and by default empty strings, from a
 * list while keeping first occurrences in order. The empty-string setting lives in the single
 * instance, so changing it affects every caller.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System;
using System.Windows.Data;
using System.Linq;

namespace propertiesManagerWPF {
	class duplicateFilterConvertor : IValueConverter
	{
		private static duplicateFilterConvertor instance = new duplicateFilterConvertor();
		static CultureInfo m_culture = CultureInfo.CurrentCulture;
		private bool m_bAllowEmptyValue = false;

		public static duplicateFilterConvertor Instance {
			get { return instance; }
		}
		
		private duplicateFilterConvertor() {}

		#region IConverter Members
		public object Convert(object value, System.Type targetType,object parameter, System.Globalization.CultureInfo culture) {
            List <string> filteredList = new List <string>();
            // Any input other than a List<string> yields an empty list. For example ["a", "", "a",
            // "b"] becomes ["a", "b"], or ["a", "", "b"] when empty values are allowed.
            if (value is List<string>) {
				foreach (string listItem in value as List<string>) {
					if ( !filteredList.Contains(listItem)) {
						if (m_bAllowEmptyValue || listItem.Equals("") == false) {
							filteredList.Add(listItem);
						}
					}
				}
			}
			return filteredList;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			return null;   //we don't convert back
		}
		#endregion

        /// <summary>
        /// Allow empty value to not be filtered
        /// </summary>
        /// <param name="bAllow"></param>
		public void allowDuplicateValues(bool bAllow) {
			// Controls only whether Convert keeps empty strings; duplicates are removed either
			// way.
			m_bAllowEmptyValue = bAllow;
		}
	}
}

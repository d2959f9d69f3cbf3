using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF {
    /// <summary>
    /// Combobox takes a real long time to load, we need to pre-load the same instance for all 
    /// bindings otherwise we are loading 35 instances of comboboxes for the table!.  Which makes the page load slow
    /// the binding is calling a method annoyingly with runtime performance issues - so we avoid reloading, and we priority load
    /// this list so every combobox instance doesn't have to load or bind the xaml to a combobox component
    /// Set to use for table cell combobox
    /// </summary>
    class PMComboBoxCellManager {
        /// <summary>
        /// One shared cache serves every table page.
        /// </summary>
        private static PMComboBoxCellManager m_singleton = new PMComboBoxCellManager();
        private static Style m_textBoxStyle = null;
        /// <summary>
        /// The cache is never enabled here, so each call creates a fresh TextBox and m_useIndex
        /// stays 0.
        /// </summary>
        private static bool m_bEnableCache = false;
        private List<TextBox> m_cachedTextBoxList = new List<TextBox>();
        private int m_useIndex;

        public PMComboBoxCellManager() {
        }

        public static PMComboBoxCellManager Instance{
            get{ return m_singleton; }
        }

        /// <summary>
        /// Call this just before binding the array of comboboxes so that we reuse the same cached list
        /// First disable any used ones... then enable as needed from list
        /// </summary>
        public void reset() {
            if (m_textBoxStyle == null && propertyManagerWPFAppData.Instance != null) {
                m_textBoxStyle = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("PlainCellStretched_TextBoxStyle") as Style;
            }

            // Cached boxes are disabled on reset and enabled again as getOrAddTextBox hands them
            // out.
            if (m_useIndex > 0) {
                foreach (TextBox textbox in m_cachedTextBoxList) {
                    textbox.IsEnabled = false;
                }
            }
            m_useIndex = 0;
        }

        public void clear() {
            m_cachedTextBoxList.Clear();
            m_useIndex = 0;
        }
        /// <summary>
        /// Cached combobox eliminates the load time of the global combobox resources, which
        /// can take a while when we have 40-50 comobboxes, one time load/init it - the text changes in the binding
        /// </summary>
        /// <returns></returns>
		public TextBox getOrAddTextBox(ResourceDictionary resourceDictionary) {
            //cells are 1) added if newly needed or 2) reused if already cached
            TextBox cell = null;
            if (m_useIndex >= m_cachedTextBoxList.Count) {  //set text and color later in shadowvisual
                cell = new TextBox();
                cell.Style = m_textBoxStyle;
                // The caller's dictionary is shared, not copied, so a reused box keeps resources
                // from its first table.
                cell.Resources = resourceDictionary; //simulate being local, since this can be reused by multiple tables pages and we don't want to duplicate comboboxes every time
                if (m_bEnableCache) {
                    m_cachedTextBoxList.Add(cell);
                }
            } else {
                cell = m_cachedTextBoxList[m_useIndex];
                cell.IsEnabled = true;
            }
            if(m_bEnableCache) {
                m_useIndex++;
            }
            return cell;
        }
    }
}

/*
 * Holds three flags for a design-table column: whether it is initialized, whether it uses the
 * short value, and whether it uses the local language, the last fixed at construction.
 */
using System.Windows;


using System.Windows.Controls;


using System.Xml.XPath;
using CmdInterface;


namespace propertiesManagerWPF
{
    #region --- Classes ---

    public class dtColumnProperty_c
    {
        private bool m_bInitialized = false;
        private bool m_bShortValue = true;
        private bool m_bLocalLanguage = true;

        public dtColumnProperty_c(bool bLocalLanguage)
        {
            m_bLocalLanguage = bLocalLanguage;
        }

        public bool isInitialized { get { return m_bInitialized; } set { m_bInitialized = value; } }
        public bool isLocalLanguage { get { return m_bLocalLanguage; } }
        public bool isShortValue { get { return m_bShortValue; } set { m_bShortValue = value; } }

    }

    #endregion
}

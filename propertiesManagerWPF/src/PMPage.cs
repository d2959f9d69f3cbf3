/*
 * Wraps a Page XML element of a sheet and keeps it in step with that element. Tab settings are
 * held in fields, title and class are read from the sheet, and every setter writes the matching
 * attribute back. One constructor reads an existing element. The protected one builds a new Page
 * element in the sheet's document with default tab values. AddNewPage chooses a placement index
 * and passes the new node to AddNewElementNode, which positions it among the parent's placement
 * children.
 */
using System.Windows;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Represents a page in the properties manager UI. A page can have its own title,
    /// icon, and tab label.
    /// </summary>
    public class PMPage : PMVisibleContainerElement
    {
        /// <summary>
        /// The pm title.
        /// </summary>
        public PMTitle pmTitle
        {
            get
            {
                // getChild receives only a null PMTitle; the type argument decides which child
                // comes back.
                PMTitle dummy = null;
                return getChild<PMTitle>(dummy);
            }
        }


        /// <summary>
        /// Icon associated with this page.
        /// </summary>
        private PMIcon m_icon;

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public PMIcon icon
        {
            get
            { return m_icon; }
            set
            { m_icon = value; }
        }

        /// <summary>
        /// Indicates if this page is displayed as a tab.
        /// </summary>
        private bool m_hasTab;

        /// <summary>
        /// Gets or sets a value indicating whether this instance has a tab.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has tab; otherwise, <c>false</c>.
        /// </value>
        public string hasTab
        {
            get
            {
                // Converts the stored flag to the "true"/"false" strings that the XML attribute
                // uses.
                if (m_hasTab)
                    return "true";
                else
                    return "false";
            }
            set
            {
                switch (value)
                {
                    case "true":
                        xmlElement.SetAttribute("hasTab", value);
                        m_hasTab = true;
                        break;
                    case "false":
                        xmlElement.SetAttribute("hasTab", value);
                        m_hasTab = false;
                        break;
                    // Any string other than "true" or "false" is still written to the attribute
                    // exactly as given, but the page is treated as having no tab. This includes
                    // the empty string read from a missing attribute.
                    default:
                        xmlElement.SetAttribute("hasTab", value);
                        m_hasTab = false;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Title of this page. The getter returns the sheet's title.
        /// </summary>
        public string title
        {
            // Reads come from the owning sheet's title, while the setter writes only this
            // element's title attribute and leaves the sheet unchanged.
            get
            { return sheet.title; }
            set
            { xmlElement.SetAttribute("title", value); }
        }


        /// <summary>
        /// Label text displayed on the page tab.
        /// </summary>
        private string m_tabName;
       
        /// <summary>
        /// Gets or sets the name of the tab.
        /// </summary>
        /// <value>
        /// The name of the tab.
        /// </value>
        public string tabName
        {
            get 
            { return m_tabName; }
            set 
            {
                xmlElement.SetAttribute("tabName", value);
                m_tabName = value;
            }
        }


        /// <summary>
        /// Title of the tab.
        /// </summary>
        private string m_tabTitle;

        /// <summary>
        /// Gets or sets the title of the tab.
        /// </summary>
        /// <value>
        /// The title of the tab.
        /// </value>
        public string tabTitle
        {
            get
            { return m_tabTitle; }
            set
            {
                xmlElement.SetAttribute("tabTitle", value);
                m_tabTitle = value;
            }
        }

        /// <summary>
        /// Firsts the focus set.
        /// </summary>
        /// <param name="firstFocusSelector">The first focus selector.</param>
        public void firstFocusSet(PMSelector firstFocusSelector)
        {
            // Delegates to the inherited recursive search and passes the selector through
            // unchanged.
            recursiveFirstFocusSet(firstFocusSelector);
        }


        /// <summary>
        /// Gets or sets the class.
        /// </summary>
        /// <value>
        /// The class.
        /// </value>
        public string theClass
        {
            get
            {
                // As with title, reads come from the sheet while writes go to this element's class
                // attribute.
                return sheet.theClass;
            }
            set
            {
                xmlElement.SetAttribute("class", value);
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PMPage"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="inputSheet">The input sheet.</param>
        public PMPage(XmlElement element, PMSheet inputSheet)
        {
            // The XML element must be set first, because the hasTab, tabName, tabTitle and
            // theClass setters below all write attributes on it.
            xmlElement = element;

            sheet = inputSheet;

            id = element.GetAttribute("id");

            // A missing xId attribute reads as an empty string, so the sheet derives a fallback
            // identifier from the "Page" prefix and the id.
            xId = element.GetAttribute("xId");
            if ((xId == "") || (xId == null))
                xId = sheet.ConvertId("Page", id);

            // Copies the sheet's class onto this element's class attribute, replacing whatever
            // class the element was loaded with.
            theClass = sheet.theClass;

            // Going through the setters fills the backing fields and writes each value straight
            // back to its attribute. A missing hasTab attribute leaves the page without a tab.
            hasTab = element.GetAttribute("hasTab");
            tabName = element.GetAttribute("tabName");
            tabTitle = element.GetAttribute("tabTitle");

            ControlTemplateName = "PageControlTemplate";
            ControlPreviewTemplateName = "PageControlTemplate";
            PropertiesTemplateName = "PagePropertiesTemplate";
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PMPage"/> class.
        /// </summary>
        /// <param name="inputSheet">The input sheet.</param>
        /// <param name="parentNode">The parent node.</param>
        protected PMPage(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;

            // The new element is created in the document held by the sheet's placementParent,
            // which this cast requires to be a PMDocument. It is appended last under the parent's
            // XML element, whatever placement index is chosen afterwards.
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Page");   

            parentNode.xmlElement.AppendChild(xmlElement);

            // The id is taken from the sheet before the xId is derived from it.
            id = sheet.GetNextId();

            xId = sheet.ConvertId("Page", id);

            theClass = sheet.theClass;

            // New pages start without a tab and with placeholder tab texts, each written to the
            // new element's attributes.
            hasTab = "false";
            tabName = "TabName";
            tabTitle = "TabTitle";

            placementParent = parentNode;

            ControlTemplateName = "PageControlTemplate";
            ControlPreviewTemplateName = "PageControlTemplate";
            PropertiesTemplateName = "PagePropertiesTemplate";
        }

        public static PMPage AddNewPage(
            PMSheet inputSheet,
            PMElementNode parentNode)
        {

            // When the parent's last placement child is a PMTables, the page is requested at that
            // child's index so it goes ahead of the tables. For example, with three children and a
            // PMTables last, index 2 is passed. An empty list or any other last child gives -1.
            if( parentNode.placementChildList.Count > 0 &&
                parentNode.placementChildList[parentNode.placementChildList.Count-1] is PMTables )
            {
                return AddNewPage(inputSheet, parentNode, parentNode.placementChildList.Count-1);        
            }

            return AddNewPage(inputSheet,
                parentNode,
                -1);        
        }

        public static PMPage AddNewPage(
            PMSheet inputSheet,
            PMElementNode parentNode,
            int placementIndex)
        {
            // Construction already appends the XML element and sets the placement parent;
            // AddNewElementNode then handles the node's placement at placementIndex.
            PMPage newnode =
                new PMPage(
                inputSheet,
                parentNode);

            AddNewElementNode(
                newnode,
                inputSheet,
                parentNode,
                placementIndex);
            return newnode;
        }
    }
}

/*
 * Wraps a PreviewPage XML element with the same title, class and focus helpers as a page, but
 * without tab settings. New preview pages are built in the sheet's document and then positioned by
 * AddNewPreviewPage. That method finds the first PMTables or PMPage among the parent's placement
 * children and requests that index, so the preview page lands ahead of them. Title and class reads
 * come from the sheet, while writes go to this element's attributes.
 */
using System.Windows;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Represents a preview page element. When added it is placed before the first
    /// tables or page element of its parent.
    /// </summary>
    public class PMPreviewPage : PMVisibleContainerElement
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PMPreviewPage"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="inputSheet">The input sheet.</param>
        public PMPreviewPage(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;

            sheet = inputSheet;

            id = element.GetAttribute("id");

            xId = element.GetAttribute("xId");
            // A missing xId attribute reads as an empty string. Here the fallback identifier is
            // derived with an extra "PreviewPage" argument, which the new-element constructor does
            // not pass.
            if ((xId == "") || (xId == null))
                xId = sheet.ConvertId("PreviewPage", id, "PreviewPage");

            ControlTemplateName = "PreviewPageControlTemplate";
            ControlPreviewTemplateName = "PreviewPageControlTemplate";
            PropertiesTemplateName = "PreviewPagePropertiesTemplate";
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PMPreviewPage"/> class.
        /// </summary>
        /// <param name="inputSheet">The input sheet.</param>
        /// <param name="parentNode">The parent node.</param>
        protected PMPreviewPage(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;

            // Requires the sheet's placementParent to be a PMDocument. The element is appended
            // last under the parent's XML element, whatever placement index is used afterwards.
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("PreviewPage");   

            parentNode.xmlElement.AppendChild(xmlElement);

            id = sheet.GetNextId();

            xId = sheet.ConvertId("PreviewPage", id);

            placementParent = parentNode;

            ControlTemplateName = "PreviewPageControlTemplate";
            ControlPreviewTemplateName = "PreviewPageControlTemplate";
            PropertiesTemplateName = "PreviewPagePropertiesTemplate";
        }

        public static PMPreviewPage AddNewPreviewPage(
            PMSheet inputSheet,
            PMElementNode parentNode)
        {

            // Scans from the front, so the first tables or page child wins; for children [Title,
            // Group, Page, Tables] the index is 2. When neither type is present, -1 is passed.
            for (int loop = 0; loop < parentNode.placementChildList.Count; loop++)
            {
                if (parentNode.placementChildList[loop] is PMTables || parentNode.placementChildList[loop] is PMPage)
                {
                    return AddNewPreviewPage(inputSheet, parentNode, loop);
                }
            }
            return AddNewPreviewPage(inputSheet, parentNode, -1);
        }

        public static PMPreviewPage AddNewPreviewPage(
            PMSheet inputSheet,
            PMElementNode parentNode,
            int placementIndex)
        {
            PMPreviewPage newnode =
                new PMPreviewPage(
                inputSheet,
                parentNode);

            AddNewElementNode(
                newnode,
                inputSheet,
                parentNode,
                placementIndex);
            return newnode;
        }

        public PMTitle pmTitle
        {
            get
            {
                // getChild receives only a null PMTitle; the type argument decides which child is
                // returned.
                PMTitle dummy = null;
                return getChild<PMTitle>(dummy);
            }
        }

        public string title
        {
            get
            { return sheet.title; }
            set
            { xmlElement.SetAttribute("title", value); }
        }

        public void firstFocusSet(PMSelector firstFocusSelector)
        {
            recursiveFirstFocusSet(firstFocusSelector);
        }

        public string theClass
        {
            get
            {
                return sheet.theClass;
            }
            set
            {
                xmlElement.SetAttribute("class", value);
            }
        }

    }
}

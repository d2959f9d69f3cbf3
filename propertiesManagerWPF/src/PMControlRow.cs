/*
 * Models a ControlRow container, built either from a loaded XML element or as a new element
 * appended under a parent node. Both paths set the same three names for its control, preview and
 * properties templates. getContainedPanel looks inside the rendered row for the panel that holds
 * its child controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMControlRow : PMVisibleContainerElement
    {
        public PMControlRow(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            xId = element.GetAttribute("xId");
            // GetAttribute returns an empty string for a missing attribute, so a row saved without
            // xId gets one derived by the sheet from its id.
            if (xId == "" || xId == null)
            {
                xId = sheet.ConvertId("ControlRow", id, "ControlRow");
            }
            // Kept as attribute text; a missing attribute leaves an empty string here rather than
            // "0".
            indentLevel = element.GetAttribute("indentLevel");
            ControlTemplateName = "ControlRowControlTemplate";
            ControlPreviewTemplateName = "ControlRowControlPreviewTemplate";
            PropertiesTemplateName = "ControlRowPropertiesTemplate";
        }

        protected PMControlRow(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("ControlRow");
            parentNode.xmlElement.AppendChild(xmlElement);
            // A new row takes a fresh id from the sheet, while a loaded row keeps its stored id; a
            // new row's indent level always starts at "0".
            id = sheet.GetNextId();
            xId = sheet.ConvertId("ControlRow", id, "ControlRow");
            indentLevel = "0";
            placementParent = parentNode;
            ControlTemplateName = "ControlRowControlTemplate";
            ControlPreviewTemplateName = "ControlRowControlPreviewTemplate";
            PropertiesTemplateName = "ControlRowPropertiesTemplate";
        }

        public static PMControlRow AddNewControlRow(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewControlRow(inputSheet, parentNode, -1);
        }

        public static PMControlRow AddNewControlRow(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMControlRow newControlRow = new PMControlRow(inputSheet, parentNode);
            AddNewElementNode(newControlRow, inputSheet, parentNode, placementIndex);
            return newControlRow;
        }

        public override Panel getContainedPanel(UIElement inputUiElement)
        {

            Panel controlPanel = null;

            ContentControl controlRow = inputUiElement as ContentControl;
            // A row that has not been rendered yet has no visual children, and the method then
            // returns null.
            if (VisualTreeHelper.GetChildrenCount(controlRow) > 0)
            {
                // The row's first visual child is taken as its ContentPresenter, which serves as
                // the name scope FindName needs to locate InnerCtrl inside the content template.
                ContentPresenter conPres = VisualTreeHelper.GetChild(controlRow, 0) as ContentPresenter;
                controlPanel = controlRow.ContentTemplate.FindName("InnerCtrl", conPres) as Panel;
            }

            return controlPanel;
        }
    }
}

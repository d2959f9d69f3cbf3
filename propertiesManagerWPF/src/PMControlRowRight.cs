/*
 * A container row backed by a "ControlRowRight" XML element. It is either loaded from an existing
 * element or created and attached through the AddNewControlRowRight factories, which then register
 * it via AddNewElementNode. Unlike the left row it keeps an indent level, read from the XML or set
 * to "0" for new rows. Its children are hosted in the "InnerCtrl" panel of its content template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF {
    public class PMControlRowRight : PMVisibleContainerElement
    {
        //---Constructors, Factories, Destructor---------------------------------------------------------
        public PMControlRowRight (XmlElement element, PMSheet inputSheet) {
            xmlElement = element;
			sheet = inputSheet;
            
            id = element.GetAttribute("id");
            xId = element.GetAttribute("xId");
			// An element without an xId gets one derived from its id, so both identifiers are
			// always set after loading.
			if (xId == "" || xId == null) {
				xId = sheet.ConvertId("ControlRowRight", id, "ControlRowRight");
			}

            // A missing indentLevel attribute yields an empty string, not null.
            indentLevel = element.GetAttribute("indentLevel");

            ControlTemplateName = "ControlRowRightControlTemplate";
            ControlPreviewTemplateName = "ControlRowRightControlPreviewTemplate";
            PropertiesTemplateName = "ControlRowRightPropertiesTemplate";
		}

        protected PMControlRowRight(PMSheet inputSheet, PMElementNode parentNode) {
            sheet = inputSheet;

			// Creating and appending the XML element first keeps the node's XML in place under the
			// parent before AddNewElementNode registers the node.
			xmlElement = ((PMDocument) sheet.placementParent).document.CreateElement("ControlRowRight");
            parentNode.xmlElement.AppendChild(xmlElement);

            id = sheet.GetNextId();
			xId = sheet.ConvertId("ControlRowRight", id, "ControlRowRight");

            indentLevel = "0";

			placementParent = parentNode;

            ControlTemplateName = "ControlRowRightControlTemplate";
            ControlPreviewTemplateName = "ControlRowRightControlPreviewTemplate";
            PropertiesTemplateName = "ControlRowRightPropertiesTemplate";
        }

		public static PMControlRowRight AddNewControlRowRight (PMSheet inputSheet, PMElementNode parentNode) {
			// -1 is forwarded as the placement index when the caller gives none.
			return AddNewControlRowRight (inputSheet, parentNode, -1);
		}
		

		public static PMControlRowRight AddNewControlRowRight (PMSheet inputSheet, PMElementNode parentNode, int placementIndex) {
			PMControlRowRight newControlRowRight = new PMControlRowRight (inputSheet, parentNode);
			PMElementNode.AddNewElementNode (newControlRowRight, inputSheet, parentNode, placementIndex);
			return newControlRowRight;
		}

        //---Published methods--------------------------------------------------------------------------
        public override void LocalGenerateUI() {}

        //---Utility-----------------------------------------------------------------------------------
        public override Panel getContainedPanel(UIElement inputUiElement) {
            Panel innerCtrl = null;
            ContentControl cont = inputUiElement as ContentControl;
            // With no visual children, for example before the template is applied, null is
            // returned. Otherwise FindName searches the ContentTemplate scoped to the first child
            // as the presenter.
            if (VisualTreeHelper.GetChildrenCount(cont) > 0) {
                ContentPresenter contP = VisualTreeHelper.GetChild(cont, 0) as ContentPresenter;
                innerCtrl = cont.ContentTemplate.FindName("InnerCtrl", contP) as Panel;
            }
            return innerCtrl;
        }
    }
}

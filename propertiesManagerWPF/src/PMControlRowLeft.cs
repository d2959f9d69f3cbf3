/*
 * A container row in the sheet's element tree, backed by a "ControlRowLeft" XML element. One
 * constructor wraps an element being loaded; the other, reached through the AddNewControlRowLeft
 * factories, creates and attaches a fresh element. The factory then registers the node with
 * AddNewElementNode. Child controls go into the panel named "InnerCtrl" inside the row's content
 * template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF {
	public class PMControlRowLeft : PMVisibleContainerElement {

        //---Factories, Etc. ----------------------------------------------------------------------------
        public PMControlRowLeft(XmlElement element, PMSheet inputSheet) {
            xmlElement = element;
			sheet = inputSheet;
            
            id = element.GetAttribute("id");
            xId = element.GetAttribute("xId");
			// GetAttribute returns an empty string for a missing attribute, so XML without an xId
			// gets one derived from the id.
			if (xId == "" || xId == null) {
				xId = sheet.ConvertId("ControlRowLeft", id, "ControlRowLeft");
			}

            ControlTemplateName = "ControlRowLeftControlTemplate";
            ControlPreviewTemplateName = "ControlRowLeftControlPreviewTemplate";
            PropertiesTemplateName = "ControlRowLeftPropertiesTemplate";
		}

        protected PMControlRowLeft(PMSheet inputSheet, PMElementNode parentNode) {
            sheet = inputSheet;

			// The new element comes from the document held by the sheet's PMDocument parent and is
			// appended under the parent's XML element before the node is registered.
			xmlElement = ((PMDocument) sheet.placementParent).document.CreateElement("ControlRowLeft");
            parentNode.xmlElement.AppendChild(xmlElement);

            id = sheet.GetNextId();
			xId = sheet.ConvertId("ControlRowLeft", id, "ControlRowLeft");

			placementParent = parentNode;

            ControlTemplateName = "ControlRowLeftControlTemplate";
            ControlPreviewTemplateName = "ControlRowLeftControlPreviewTemplate";
            PropertiesTemplateName = "ControlRowLeftPropertiesTemplate";
        }

        //---Factories, Etc. ----------------------------------------------------------------------------
        public static PMControlRowLeft AddNewControlRowLeft(PMSheet inputSheet, PMElementNode parentNode) {
			// When no position is given, -1 is passed as the placement index; AddNewElementNode
			// decides what it means.
			return AddNewControlRowLeft(inputSheet, parentNode, -1);
		}
		

		public static PMControlRowLeft AddNewControlRowLeft(PMSheet inputSheet, PMElementNode parentNode, int placementIndex) {
			PMControlRowLeft newControlRowLeft = new PMControlRowLeft(inputSheet, parentNode);
			PMElementNode.AddNewElementNode(newControlRowLeft, inputSheet, parentNode, placementIndex);
			return newControlRowLeft;
		}

        //---Properties ---------------------------------------------------------------------------------
        public override string indentLevel{
			// Always empty, and assignments are discarded.
			get{return "";}set{}
		}

		// --- Things I used to inherint ------------------------------
		public override void LocalGenerateUI() {}

		// --- Component specific Things I do myself ------------------------------
		public override Panel getContainedPanel(UIElement inputUiElement) {
			Panel innerCtrl = null;
			ContentControl cont = inputUiElement as ContentControl;
			// Returns null when the control has no visual children yet, such as before its
			// template is applied. Otherwise the first child is treated as the ContentPresenter
			// that FindName needs to locate InnerCtrl.
			if(VisualTreeHelper.GetChildrenCount(cont) > 0) {
				ContentPresenter contP = VisualTreeHelper.GetChild(cont, 0) as ContentPresenter;
				innerCtrl = cont.ContentTemplate.FindName("InnerCtrl", contP) as Panel;
			}
			return innerCtrl;
		}
	}
}

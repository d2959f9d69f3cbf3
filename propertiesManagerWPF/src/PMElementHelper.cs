/*
 * Maps XML element names to element-node classes when a sheet is read, in three groups: visible
 * elements, data nodes (Table, Row, Column) and logical nodes such as rules, switches and cases.
 * Each method builds the node from the element and sheet, and returns null for a name it does not
 * know. The is3DCC flag, true by default, makes CheckBox, Label, ComboBox and Numeric produce
 * their 3DCC classes instead of the plain ones. ValuesLookup, GetValue and GetText appear in both
 * the visible and logical maps and produce the same class in each. All methods and is3DCC are
 * virtual, so a derived helper can change the mappings.
 */
using System.Xml;

namespace propertiesManagerWPF
{
   public class PMElementHelper
   {
         /// <summary>
         /// Defaults to true, so 3DCC variants are built unless a caller or subclass turns this
         /// off.
         /// </summary>
         private bool m_is3DCC = true;
      /// <summary>
      /// Builds the node for a visible-element tag; the tag text is matched case-sensitively, and
      /// an unknown tag gives null.
      /// </summary>
      public virtual PMElementNode visibleElementChild(XmlElement element, PMSheet inputSheet)
      {
         PMElementNode returnNode = null;
         switch (element.Name)
         {
            case "IconicRadioButtons":
               returnNode = new PMIconicRadioButtons(element, inputSheet);
               break;

            case "PreviewPage":
               returnNode = new PMPreviewPage(element, inputSheet);
               break;

            case "Expander":
               returnNode = new PMExpander(element, inputSheet);
               break;

            case "MessageExpander":
               returnNode = new PMMessageExpander(element, inputSheet);
               break;

            case "ControlRow":
               returnNode = new PMControlRow(element, inputSheet);
               break;

            case "SplitControlRow":
               returnNode = new PMSplitControlRow(element, inputSheet);
               break;

            case "HeaderRow":
               returnNode = new PMHeaderRow(element, inputSheet);
               break;

            case "ControlRowLeft":
               returnNode = new PMControlRowLeft(element, inputSheet);
               break;

            case "ControlRowRight":
               returnNode = new PMControlRowRight(element, inputSheet);
               break;

            case "Page":
               returnNode = new PMPage(element, inputSheet);
               break;

            case "RadioButtons":
               returnNode = new PMRadioButtons(element, inputSheet);
               break;

            case "Page3DCC":
               returnNode = new PMPage3DCC(element, inputSheet);
               break;

            case "Icon":
               returnNode = new PMIcon(element, inputSheet);
               break;

            case "RadioButton":
               returnNode = new PMRadioButton(element, inputSheet);
               break;

            case "ThumbWheel":
               returnNode = new PMThumbWheel(element, inputSheet);
               break;

            // Four tags depend on is3DCC: CheckBox, Label, ComboBox and Numeric.
            case "CheckBox":
               if (is3DCC)
               {
                  returnNode = new PMCheckBox3DCC(element, inputSheet);
               }
               else
               {
                  returnNode = new PMCheckBox(element, inputSheet);
               }
               break;

            case "Label":
               if (is3DCC)
               {
                  returnNode = new PMLabel3DCC(element, inputSheet);
               }
               else
               {
                  returnNode = new PMLabel(element, inputSheet);
               }
               break;

            case "IconLabel":
               returnNode = new PMIconLabel(element, inputSheet);
               break;

            case "ToggleButton":
               returnNode = new PMToggleButton(element, inputSheet);
               break;

            case "Title":
               returnNode = new PMTitle(element, inputSheet);
               break;

            case "IconicRadioButton":
               returnNode = new PMIconicRadioButton(element, inputSheet);
               break;

            case "IconicActionButton":
               returnNode = new PMIconicActionButton(element, inputSheet);
               break;

            case "ActionButton":
               returnNode = new PMActionButton(element, inputSheet);
               break;

            case "Slider":
               returnNode = new PMSlider(element, inputSheet);
               break;

            case "StyleActionButton":
               returnNode = new PMStyleActionButton(element, inputSheet);
               break;

            case "StyleToggleButton":
               returnNode = new PMStyleToggleButton(element, inputSheet);
               break;

            case "ComboBox":
               if (is3DCC)
               {
                  returnNode = new PMComboBox3DCC(element, inputSheet);
               }
               else
               {
                  returnNode = new PMComboBox(element, inputSheet);
               }
               break;

            case "Selector":
               returnNode = new PMSelector(element, inputSheet);
               break;

            case "Numeric":
               if (is3DCC)
               {
                  returnNode = new PMNumeric3DCC(element, inputSheet);
               }
               else
               {
                  returnNode = new PMNumeric(element, inputSheet);
               }
               break;

            case "TextBox":
               returnNode = new PMTextBox(element, inputSheet);
               break;

            case "ActiveState":
               returnNode = new PMActiveState(element, inputSheet);
               break;

            case "GetValue":
               returnNode = new PMGetValue(element, inputSheet);
               break;

            // The tag is matched exactly as written here, so XML files must use this spelling.
            case "ConcatinateValue":
               returnNode = new PMConcatinateValue(element, inputSheet);
               break;

            case "GetText":
               returnNode = new PMGetText(element, inputSheet);
               break;

            // Also mapped in logicalNodeChild, so this tag is recognized in either context.
            case "ValuesLookup":
               returnNode = new PMValuesLookup(element, inputSheet);
               break;

            case "Tables":
               returnNode = new PMTables(element, inputSheet);
               break;

         }
         // Null is returned for any tag not listed, and callers must handle it.
         return returnNode;
      }

      /// <summary>
      /// Read on each visibleElementChild call, so changing it affects only nodes built afterwards.
      /// </summary>
      public virtual bool is3DCC
      {
         get
         {
            return m_is3DCC;
         }
         set
         {
            m_is3DCC = value;
         }
      }

      /// <summary>
      /// Builds table, row and column nodes for the data part of a sheet; other tags give null.
      /// </summary>
      public virtual PMElementNode dataNodeChild(XmlElement element, PMSheet inputSheet)
      {
         PMElementNode returnNode = null;
         switch (element.Name)
         {
            case "Table":
               returnNode = new PMTable(element, inputSheet);
               break;

            case "Row":
               returnNode = new PMRow(element, inputSheet);
               break;

            case "Column":
               returnNode = new PMColumn(element, inputSheet);
               break;
         }
         return returnNode;
      }

      /// <summary>
      /// Builds rule and switch logic nodes; other tags give null.
      /// </summary>
      public virtual PMElementNode logicalNodeChild(XmlElement element, PMSheet inputSheet)
      {
         PMElementNode returnNode = null;
         switch (element.Name)
         {
            case "StateDefinition":
               returnNode = new PMStateDefinition(element, inputSheet);
               break;

            case "Switch":
               returnNode = new PMSwitch(element, inputSheet);
               break;

            case "Case":
               returnNode = new PMCase(element, inputSheet);
               break;

            case "CaseOperand":
               returnNode = new PMCaseOperand(element, inputSheet);
               break;

            case "Result":
               returnNode = new PMResult(element, inputSheet);
               break;

            case "ValuesLookup":
               returnNode = new PMValuesLookup(element, inputSheet);
               break;

            case "GetValue":
               returnNode = new PMGetValue(element, inputSheet);
               break;

            case "GetText":
               returnNode = new PMGetText(element, inputSheet);
               break;

            case "Default":
               returnNode = new PMDefault(element, inputSheet);
               break;

            case "Filter":
               returnNode = new PMFilter(element, inputSheet);
               break;

            case "SwitchOperand":
               returnNode = new PMSwitchOperand(element, inputSheet);
               break;

            case "Rules":
               returnNode = new PMRules(element, inputSheet);
               break;

            case "RulesSet":
               returnNode = new PMRulesSet(element, inputSheet);
               break;

            case "ColumnLookup":
               returnNode = new PMColumnLookup(element, inputSheet);
               break;
         }
         return returnNode;
      }
   }
}

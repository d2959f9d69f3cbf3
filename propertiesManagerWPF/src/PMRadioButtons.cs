/*
 * Models a radio-button group that is backed by an XML element on a sheet and owns PMRadioButton
 * children. Each button this class creates also gets a PMControlRow under it. Orientation is
 * written to the XML and copied onto every child button. A changed button count adds or deletes
 * children, then has the sheet's window rebuild this element's UI. The preview StackPanel can only
 * be found after the generated ContentControl raises Loaded, so count changes made before that do
 * nothing. A separate edit panel is rebuilt with one bound RadioButton per child button, so name,
 * label and row count can be edited in place.
 */
using System;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace propertiesManagerWPF
{
  public class PMRadioButtons : PMVisibleContainerElement
  {
    /// <summary>
    /// Backing value for orientation; any value other than the two named members reads back as
    /// vertical.
    /// </summary>
    public PMOrientation m_orientation;
    private StackPanel m_stackPanel;
    private StackPanel m_propertiesStackPanel;
    /// <summary>
    /// Requested count, or the count last read back from the children. It defaults to 2, which is
    /// also the number of buttons EditLoadRadioButtonList creates for an empty group.
    /// </summary>
    private int m_buttonCount = 2;
    /// <summary>
    /// Count the child list is believed to hold; the buttonCount setter compares against it to
    /// decide whether buttons must be added or removed.
    /// </summary>
    private int m_lastButtonCount = 2;
    /// <summary>
    /// Builds the element from existing XML. id is read before name because the name setter uses id
    /// to derive xId.
    /// </summary>
    public PMRadioButtons( XmlElement element, PMSheet inputSheet )
    {
      xmlElement = element;
      sheet = inputSheet;
      id = element.GetAttribute("id");
      indentLevel = element.GetAttribute("indentLevel");
      name = element.GetAttribute("name");

      // The name setter above has already derived xId, so this only runs if that left it empty.
      if ((xId == "") || (xId == null))
      {
        xId = sheet.ConvertId(name, id, "RadioButtons");
      }
      // Goes through the orientation setter, so a missing attribute (GetAttribute yields an empty
      // string) or an unknown one is rewritten to vertical in the XML.
      orientation = element.GetAttribute("orientation");

      ControlTemplateName = "RadioButtonsControlTemplate";
      ControlPreviewTemplateName = "RadioButtonsControlPreviewTemplate";
      PropertiesTemplateName = "RadioButtonsPropertiesTemplate";
      radioButtonType = "RadioButtons";
    }
    /// <summary>
    /// Creates a new group. The RadioButtons XML element is made in the sheet's document and
    /// appended under the parent's XML before any setter runs, because the name and orientation
    /// setters write attributes onto it.
    /// </summary>
    protected PMRadioButtons( PMSheet inputSheet, PMElementNode parentNode )
    {
      sheet = inputSheet;
      xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("RadioButtons");
      parentNode.xmlElement.AppendChild(xmlElement);

      id = sheet.GetNextId();
      indentLevel = "0";
      orientation = "vertical";
      name = "RadioButtonsName";

      placementParent = parentNode;

      ControlTemplateName = "RadioButtonsControlTemplate";
      ControlPreviewTemplateName = "RadioButtonsControlPreviewTemplate";
      PropertiesTemplateName = "RadioButtonsPropertiesTemplate";
      radioButtonType = "RadioButtons";
    }
    public static PMRadioButtons AddNewRadioButtons( PMSheet inputSheet, PMElementNode parentNode )
    {
      return AddNewRadioButtons( inputSheet, parentNode, -1 );
    }
    /// <summary>
    /// Constructs the group, which also attaches its XML, then registers it as a child node of
    /// parentNode at placementIndex through AddNewElementNode; the shorter overload passes -1.
    /// </summary>
    public static PMRadioButtons AddNewRadioButtons( PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
    {
      PMRadioButtons rbel = new PMRadioButtons( inputSheet, parentNode );
      PMElementNode.AddNewElementNode( rbel, inputSheet, parentNode, placementIndex);
      return rbel;
    }
    /// <summary>
    /// Raises change notifications for every bindable property here, including both forms of the
    /// count and the WPF orientation derived from m_orientation.
    /// </summary>
    public override void NotifyAll()
    {
      base.NotifyAll();
      Notify("intButtonCount"); //label
      Notify("buttonCount"); //editable
      Notify("indentLevel");
      Notify("orientation");
      Notify("stackPanelOrientation");
      Notify("name");
    }
    public override string name
    {
      get { return (m_name); }
      // Writes the attribute, then recomputes xId from the new name and the current id, so a
      // rename also changes the derived id.
      set
      {
        xmlElement.SetAttribute("name", value);
        m_name = value;

        xId = sheet.ConvertId(m_name, id, "RadioButtons");

        Notify("name");
      }
    }
    /// <summary>
    /// Text form of the count for an editable binding. Reading it recounts the PMRadioButton
    /// children, raises the result to at least 2 and stores it in both count fields. A read
    /// therefore also resets what the setter will compare against.
    /// </summary>
    public string buttonCount //count of buttons desired by user
    {
      get
      {
        m_buttonCount = 0;
        for (int ind = 0; ind < placementChildList.Count; ind++)
        {
          if (placementChildList[ind] is PMRadioButton)
          {
            m_buttonCount++;
          }
        }

        if (m_buttonCount < 2) m_buttonCount = 2; //minimum of 2 radiobuttons

        m_lastButtonCount = m_buttonCount;
        return Convert.ToString(m_buttonCount);
      }
      set
      {
        // Unparsable text leaves the count unchanged and only re-notifies, so the bound box shows
        // the old value again. Parsed values below 2 become 2. For example, entering 4 when 2 is
        // last known calls ChangeRadioButtonList(2, 4) and records 4.
        int val;
        bool parsed = int.TryParse(value, out val);
        if (parsed)
        {
          if (val < 2) val = 2; //minumum of 2 radiobuttons
          m_buttonCount = val;

          Notify("intButtonCount"); //label
          Notify("buttonCount"); //editable

          if (m_buttonCount != m_lastButtonCount)
          {
            ChangeRadioButtonList(m_lastButtonCount, m_buttonCount);
            m_lastButtonCount = m_buttonCount;
          }
        }
        else
        {
          Notify("intButtonCount"); //label
          Notify("buttonCount"); //editable
        }
      }
    }
    /// <summary>
    /// Last stored count, without recounting the children; EditLoadRadioButtonList uses it as the
    /// number of buttons to create.
    /// </summary>
    public int intButtonCount //count of buttons desired by user 
    {
      get
      {
        return (m_buttonCount);
      }
    }

    /// <summary>
    /// Returns the button at a zero-based position counted over PMRadioButton children only,
    /// skipping other child types. It returns null when buttonNumber is negative or past the last
    /// button.
    /// </summary>
    private PMRadioButton getChildButton(int buttonNumber)
    {
      PMRadioButton pMRadioButton = null;
      int ind2 = -1;

      for (int ind = 0; ind < placementChildList.Count; ind++)
      {
        if (placementChildList[ind] is PMRadioButton)
        {
          ind2++;
          if (ind2 == buttonNumber)
          {
            pMRadioButton = (placementChildList[ind] as PMRadioButton);

            break;
          }
        }
      }

      return pMRadioButton;
    }

    public string orientation
    {
      get
      {
        switch (m_orientation)
        {
          case PMOrientation.vertical: return ("vertical");
          case PMOrientation.horizontal: return ("horizontal");
        }

        return ("vertical");
      }

      set
      {
        // Only horizontal and vertical are kept; anything else, including empty, is stored as
        // vertical. The attribute, the enum and every child button are updated before the
        // notifications.
        switch (value)
        {
          case "horizontal":
            xmlElement.SetAttribute("orientation", value);
            m_orientation = PMOrientation.horizontal;
            break;
          case "vertical":
            xmlElement.SetAttribute("orientation", "vertical");
            m_orientation = PMOrientation.vertical;
            break;
          default:
            xmlElement.SetAttribute("orientation", "vertical");
            m_orientation = PMOrientation.vertical;
            break;
        }

        setChildrenOrientation();

        Notify("orientation");
        Notify("stackPanelOrientation");
      }
    }
    /// <summary>
    /// Copies the group's orientation string onto each PMRadioButton child; other child types are
    /// left alone.
    /// </summary>
    public void setChildrenOrientation()
    {
      for (int ind = 0; ind < placementChildList.Count; ind++)
      {
        if (placementChildList[ind] is PMRadioButton)
        {
          (placementChildList[ind] as PMRadioButton).orientation = orientation;
        }
      }
    }

    /// <summary>
    /// WPF Orientation for binding the preview StackPanel, mapped from m_orientation with vertical
    /// as the fallback.
    /// </summary>
    public System.Windows.Controls.Orientation stackPanelOrientation
    {
      get
      {
        switch (m_orientation)
        {
          case PMOrientation.vertical: return (System.Windows.Controls.Orientation.Vertical);
          case PMOrientation.horizontal: return (System.Windows.Controls.Orientation.Horizontal);
        }

        return (System.Windows.Controls.Orientation.Vertical);
      }
    }

    /// <summary>
    /// Preview panel located by EditLoadRadioButtonList; while it is null, ChangeRadioButtonList
    /// returns at once.
    /// </summary>
    public System.Windows.Controls.StackPanel radioButtonsStackPanel
    {
      get { return (m_stackPanel); }
      set { m_stackPanel = value; }
    }
    /// <summary>
    /// Edit-pane panel handed to EditPaneButtonFill, kept so later count changes can refill it.
    /// </summary>
    public System.Windows.Controls.StackPanel radioButtonPropertiesStackPanel
    {
      get { return (m_propertiesStackPanel); }
      set { m_propertiesStackPanel = value; }
    }

    public override void LocalGenerateUI()
    {
      // The base call creates uiElement first; the Loaded hook needs it to exist and to be a
      // ContentControl.
      base.LocalGenerateUI();
      SetUpEditPanelLoadedCallbacks();
    }
    /// <summary>
    /// Each call adds another Loaded handler.
    /// </summary>
    public void SetUpEditPanelLoadedCallbacks()
    {
      //only once the uiElement is created and loaded can we find it's child panel intially, thus the editLoad()
      (uiElement as ContentControl).Loaded += new RoutedEventHandler(EditLoadRadioButtonList);
    }
    /// <summary>
    /// Adds or removes buttons to go from currentCount to desiredCount, then regenerates the UI and
    /// refills the edit pane.
    /// </summary>
    public void ChangeRadioButtonList(int currentCount, int desiredCount)
    {
      if (radioButtonsStackPanel == null) return; //XMLControls window needs to be open and previewed for property updates to actually do anything
      if (currentCount == desiredCount) return;

      if (currentCount < desiredCount)
      {
        // Growing appends one button per missing slot, each with a new control row beneath it;
        // going from 2 to 5 runs three times.
        for (int ind = currentCount; ind < desiredCount; ind++)
        {
          PMRadioButton badr = PMRadioButton.AddNewRadioButton(sheet, this);
          PMControlRow pmcr = PMControlRow.AddNewControlRow(sheet, badr);
        }
      }
      else //currentCount > desiredCount
      {
        // Shrinking first finds the first surplus button, which is the (desiredCount+1)th
        // PMRadioButton in child order; going from 4 to 2 picks the third button.
        int radioIndex = 0;
        PMRadioButton bad = null;

        for (int ind = 0; ind < placementChildList.Count; ind++)
        {
          if (placementChildList[ind] is PMRadioButton)
          {
            radioIndex++;
            if (radioIndex == (desiredCount + 1))
            {
              bad = (placementChildList[ind] as PMRadioButton);
              break;
            }
          }
        }

        // Then deletes visible children from the end backward and stops once that button is
        // deleted, so it and everything placed after it are removed. With 4 buttons and a desired
        // count of 2, the fourth and then the third are deleted.
        for (int ind = placementChildList.Count - 1; ind >= 0; ind--)
        {
          PMVisibleElement pmc = (placementChildList[ind] as PMVisibleElement);

          if ((placementChildList[ind] as PMRadioButton) == bad)
          {
            sheet.m_pmWindow.deletePMC(pmc);

            break;
          }
          else if (pmc != null)
          {

            sheet.m_pmWindow.deletePMC(pmc);
          }
        }
      }

      sheet.m_pmWindow.clearGenerateUIAndLoad(this); //need to recreate the parent uiElement, so that the stackpanel get's updated with the proper number of chidrren
      EditPaneButtonFill(radioButtonPropertiesStackPanel); //the edit panel
    }
    /// <summary>
    /// Clears the panel and rebuilds one RadioButton per child button. Every binding is two-way
    /// with the PMRadioButton as source and updates on each change, so typing in a box writes
    /// straight to the button's name, Content or rowCount.
    /// </summary>
    private void EditPaneEachButtonFill(System.Windows.Controls.StackPanel stackPanel)
    {
      stackPanel.Children.Clear();

      for (int ind = 0; ind < placementChildList.Count; ind++)
      {
        if (placementChildList[ind] is PMRadioButton) //the children of the radiobuttons 
        {
          PMRadioButton pmrb = (placementChildList[ind] as PMRadioButton);
          //radiobutton
          RadioButton rb = new RadioButton();
          Binding rdoIsCheckedBinding = new Binding("isChecked");
          rdoIsCheckedBinding.Mode = BindingMode.TwoWay;
          rdoIsCheckedBinding.Source = pmrb;
          rdoIsCheckedBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
          rb.SetBinding(RadioButton.IsCheckedProperty, rdoIsCheckedBinding);

          // The RadioButton's content is a vertical stack of three label and text box rows; the
          // bottom margin of 8 separates consecutive buttons.
          StackPanel rbStackPanel = new StackPanel();
          rbStackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;
          rbStackPanel.MinWidth = 200;
          Thickness stackpanelmargin = new Thickness();
          stackpanelmargin.Bottom = 8;
          rbStackPanel.Margin = stackpanelmargin;
          rb.Content = rbStackPanel;

          stackPanel.Children.Add(rb);

          //radiobutton name
          StackPanel nameSP = new StackPanel();
          nameSP.Orientation = System.Windows.Controls.Orientation.Horizontal;
          rbStackPanel.Children.Add(nameSP);

          TextBlock nameTextBlock = new TextBlock();
          nameTextBlock.Text = "name";
          nameTextBlock.MinWidth = 60;
          nameSP.Children.Add(nameTextBlock);

          TextBox nameTextBox = new TextBox();
          nameTextBox.MinWidth = 100;
          nameSP.Children.Add(nameTextBox);

          Binding xRadioButtonNameBinding = new Binding("name");
          xRadioButtonNameBinding.Mode = BindingMode.TwoWay;
          xRadioButtonNameBinding.Source = pmrb;
          xRadioButtonNameBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
          nameTextBox.SetBinding(TextBox.TextProperty, xRadioButtonNameBinding);

          //radiobutton label
          StackPanel labelSP = new StackPanel();
          labelSP.Orientation = System.Windows.Controls.Orientation.Horizontal;
          rbStackPanel.Children.Add(labelSP);

          TextBlock labelTextBlock = new TextBlock();
          labelTextBlock.Text = "label";
          labelTextBlock.MinWidth = 60;
          labelSP.Children.Add(labelTextBlock);

          TextBox labelTextBox = new TextBox();
          labelTextBox.MinWidth = 100;
          labelSP.Children.Add(labelTextBox);

          Binding xRadioButtonLabelBinding = new Binding("Content");
          xRadioButtonLabelBinding.Mode = BindingMode.TwoWay;
          xRadioButtonLabelBinding.Source = pmrb;
          xRadioButtonLabelBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
          labelTextBox.SetBinding(TextBox.TextProperty, xRadioButtonLabelBinding);

          //radiobutton rowCount
          StackPanel rowCountSP = new StackPanel();
          rowCountSP.Orientation = System.Windows.Controls.Orientation.Horizontal;
          rbStackPanel.Children.Add(rowCountSP);

          TextBlock rowCountTextBlock = new TextBlock();
          rowCountTextBlock.Text = "row count";
          rowCountTextBlock.MinWidth = 60;
          rowCountSP.Children.Add(rowCountTextBlock);

          TextBox rowCountTextBox = new TextBox();
          rowCountTextBox.MinWidth = 100;
          rowCountSP.Children.Add(rowCountTextBox);

          Binding xRadioButtonRowCountBinding = new Binding("rowCount");
          xRadioButtonRowCountBinding.Mode = BindingMode.TwoWay;
          xRadioButtonRowCountBinding.Source = pmrb;
          xRadioButtonRowCountBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
          rowCountTextBox.SetBinding(TextBox.TextProperty, xRadioButtonRowCountBinding);
        }
      }
    }
    /// <summary>
    /// Remembers the panel so ChangeRadioButtonList can refill it later, then fills it.
    /// </summary>
    public void EditPaneButtonFill(StackPanel stackPanel)
    {
      radioButtonPropertiesStackPanel = stackPanel;
      EditPaneEachButtonFill(stackPanel);
    }
    /// <summary>
    /// Loaded handler. A group with no children at all gets intButtonCount buttons, each with a
    /// control row, and the edit pane is refilled if it is already known. The inner preview panel
    /// is then located and the UI regenerated, which lets later count changes take effect.
    /// </summary>
    public void EditLoadRadioButtonList( object sender, RoutedEventArgs re )
    {
      if (placementChildList.Count == 0)
      {
        for (int ind = 0; ind < intButtonCount; ind++)
        {
          PMRadioButton badr = PMRadioButton.AddNewRadioButton(sheet, this);
          PMControlRow pmcr = PMControlRow.AddNewControlRow(sheet, badr);
        }
        if (radioButtonPropertiesStackPanel != null)
        {
          EditPaneEachButtonFill(radioButtonPropertiesStackPanel);
        }
      }

      this.radioButtonsStackPanel = this.getContainedPanel(
              this.uiElement) as StackPanel;
      sheet.m_pmWindow.clearGenerateUIAndLoad(this);
    }
    /// <summary>
    /// Returns null until the control has a visual child. Otherwise it looks up the element named
    /// InnerCtrl in the content template, using the first visual child, which is expected to be its
    /// ContentPresenter.
    /// </summary>
    public override System.Windows.Controls.Panel getContainedPanel(System.Windows.UIElement inputUiElement)
    {
      Panel lpnl = null;
      ContentControl ctlct = inputUiElement as ContentControl;
      if (VisualTreeHelper.GetChildrenCount(ctlct) > 0)
      {
        ContentPresenter cp = VisualTreeHelper.GetChild(ctlct, 0) as ContentPresenter;
        lpnl = ctlct.ContentTemplate.FindName("InnerCtrl", cp) as Panel;
      }
      return (lpnl);
    }
    /// <summary>
    /// Unchecks every other PMRadioButton child, matched by id; the pressed button's own state is
    /// not changed here.
    /// </summary>
    public void MakeThisButtonPressed( PMRadioButton pressedButton )
    {
      for ( int ind = 0; ind < placementChildList.Count; ind++ )
      {
        PMRadioButton lVE = placementChildList[ ind ] as PMRadioButton;
        if ( lVE != null )
        {
          if ( lVE.id != pressedButton.id )
          {
            lVE.isChecked = false;
          }
        }
      }

    }
  }
}

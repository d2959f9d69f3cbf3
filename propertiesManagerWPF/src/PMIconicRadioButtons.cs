/*
 * Groups iconic radio buttons under one parent node and keeps the group's button count,
 * orientation and name in its XML element and in change notifications. When its edit UI loads, an
 * empty group is filled with default buttons, each with one nested control row and an icon. After
 * that, setting buttonCount adds or deletes buttons through ChangeRadioButtonList and regenerates
 * the UI. The group also builds a properties pane with one bound editor per button, and
 * MakeThisButtonPressed keeps only one button first pressed. Orientation changes are pushed to
 * every child button, which resizes their dock panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace propertiesManagerWPF
{
    public class PMIconicRadioButtons : PMVisibleContainerElement
    {
        #region constructors

        /// <summary>
        /// Rebuilds the group from XML. The name setter writes the name back and derives xId.
        /// Orientation runs through its setter, so a missing or unknown value is stored in the
        /// element as "vertical". radioButtonType identifies this node kind to code that inspects
        /// children, such as GetChildControlString.
        /// </summary>
        public PMIconicRadioButtons(System.Xml.XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            indentLevel = element.GetAttribute("indentLevel");
            name = element.GetAttribute("name");
            if (this.xId == "" || this.xId == null)
            {
                this.xId = sheet.ConvertId(name, this.id, "IconicRadioButtons");
            }
            orientation = element.GetAttribute("orientation");
            this.ControlTemplateName = "RadioButtonsControlTemplate";
            this.ControlPreviewTemplateName = "RadioButtonsControlPreviewTemplate";
            this.PropertiesTemplateName = "IconicRadioButtonsPropertiesTemplate";
            this.radioButtonType = "IconicRadioButtons";
        }
        /// <summary>
        /// Creates a new, empty group under parentNode with default values; its buttons are added
        /// later, when the edit element loads.
        /// </summary>
        protected PMIconicRadioButtons(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("IconicRadioButtons");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            indentLevel = "0";
            orientation = "vertical";
            name = "IconicRadioButtons";
            placementParent = parentNode;
            this.ControlTemplateName = "RadioButtonsControlTemplate";
            this.ControlPreviewTemplateName = "RadioButtonsControlPreviewTemplate";
            this.PropertiesTemplateName = "IconicRadioButtonsPropertiesTemplate";
            this.radioButtonType = "IconicRadioButtons";
        }

        /// <summary>
        /// Builds the node and registers it through AddNewElementNode; this shorter overload passes
        /// -1 as the placement index.
        /// </summary>
        public static PMIconicRadioButtons AddNewIconicRadioButtons(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewIconicRadioButtons(inputSheet, parentNode, -1);
        }

        public static PMIconicRadioButtons AddNewIconicRadioButtons(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMIconicRadioButtons node = new PMIconicRadioButtons(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(node, inputSheet, parentNode, placementIndex);
            return node;
        }

        #endregion

        #region business logic

        /// <summary>
        /// Raises every bindable property of the group, including derived ones such as
        /// intButtonCount and stackPanelOrientation.
        /// </summary>
        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("intButtonCount");
            Notify("buttonCount");
            Notify("indentLevel");
            Notify("orientation");
            Notify("stackPanelOrientation");
            Notify("name");
        }

        /// <summary>
        /// Writes the attribute and recomputes xId. A child button takes its parent's xId as its
        /// GroupName in setBindings when the parent is a PMVisibleElement.
        /// </summary>
        public override string name
        {
            get
            {
                return m_name;
            }
            set
            {
                xmlElement.SetAttribute("name", value);
                m_name = value;
                this.xId = sheet.ConvertId(m_name, this.id, "IconicRadioButtons");
                Notify("name");
            }
        }

        /// <summary>
        /// Current orientation; the orientation getter reports any value other than horizontal as
        /// vertical.
        /// </summary>
        public PMOrientation m_orientation;

        #endregion

        #region properties

        /// <summary>
        /// m_buttonCount is the requested count and m_lastButtonCount the count last observed or
        /// acted on. Both start at 2, the minimum, which is also how many default buttons
        /// EditLoadRadioButtonList creates.
        /// </summary>
        private int m_buttonCount = 2;
        private int m_lastButtonCount = 2;

        /// <summary>
        /// Reading recounts the PMIconicRadioButton children, ignoring control rows, raises the
        /// result to at least 2 and records it as the last count, so the next set compares against
        /// the real number of buttons. An empty group therefore reads "2".
        /// </summary>
        public string buttonCount
        {
            get
            {
                m_buttonCount = 0;
                for (int childIndex = 0; childIndex < placementChildList.Count; childIndex++)
                {
                    if (placementChildList[childIndex] is PMIconicRadioButton)
                    {
                        m_buttonCount++;
                    }
                }
                if (m_buttonCount < 2)
                {
                    m_buttonCount = 2;
                }
                m_lastButtonCount = m_buttonCount;
                return Convert.ToString(m_buttonCount);
            }
            // Text that does not parse changes nothing but re-notifies, so the bound text box
            // rereads the current count. Values under 2 are raised to 2. Example: with 3 buttons,
            // setting "1" becomes 2 and calls ChangeRadioButtonList(3, 2).
            set
            {
                int intValue;
                if(Int32.TryParse(value, out intValue))
                {
                    // no less than 2 buttons allowed.
                    if (intValue < 2)
                    {
                        intValue = 2;
                    }
                    m_buttonCount = intValue;
                    Notify("intButtonCount");
                    Notify("buttonCount");
                    if (m_buttonCount != m_lastButtonCount)
                    {
                        // change the number of buttons
                        ChangeRadioButtonList(m_lastButtonCount, m_buttonCount);
                        m_lastButtonCount = m_buttonCount;
                    }
                }
                else
                {
                    Notify("intButtonCount");
                    Notify("buttonCount");
                }
            }
        }

        /// <summary>
        /// Requested count, without recounting children; EditLoadRadioButtonList uses it as the
        /// number of default buttons to create.
        /// </summary>
        public int intButtonCount
        {
            get
            {
                return m_buttonCount;
            }
        }

        /// <summary>
        /// Returns the zero-based buttonNumber-th button, skipping control rows, or null when there
        /// are fewer buttons.
        /// </summary>
        private PMIconicRadioButton getChildButton(int buttonNumber)
        {
            PMIconicRadioButton iconicRadioButton = null;
            int buttonIndex = -1;
            for (int childIndex = 0; childIndex < placementChildList.Count; childIndex++)
            {
                if(placementChildList[childIndex] is PMIconicRadioButton)
                {
                    buttonIndex++;
                    if(buttonIndex == buttonNumber)
                    {
                        iconicRadioButton = placementChildList[childIndex] as PMIconicRadioButton;
                        break;
                    }
                }
            }
            return iconicRadioButton;
        }

        public string orientation
        {
            get
            {
                if(m_orientation == PMOrientation.vertical)
                {
                    return "vertical";
                }
                else if (m_orientation == PMOrientation.horizontal)
                {
                    return "horizontal";
                }
                return "vertical";
            }
            // Persists the orientation attribute, treating any text other than "vertical" or
            // "horizontal" as vertical. It then pushes the value to every child button so their
            // dock widths follow.
            set
            {
                switch (value)
                {
                    case "vertical":
                        {
                            xmlElement.SetAttribute("orientation", value);
                            m_orientation = PMOrientation.vertical;
                        }
                        break;
                    case "horizontal":
                        {
                            xmlElement.SetAttribute("orientation", value);
                            m_orientation = PMOrientation.horizontal;
                        }
                        break;
                    default:
                        {
                            xmlElement.SetAttribute("orientation", "vertical");
                            m_orientation = PMOrientation.vertical;
                        }
                        break;
                }
                setChildrenOrientation();
                Notify("orientation");
                Notify("stackPanelOrientation");
            }
        }

        /// <summary>
        /// Copies the group orientation to each child button; the button's setter turns it into
        /// dock widths instead of storing it.
        /// </summary>
        public void setChildrenOrientation()
        {
            for (int childIndex = 0; childIndex < placementChildList.Count; childIndex++)
            {
                if (placementChildList[childIndex] is PMIconicRadioButton)
                {
                    (placementChildList[childIndex] as PMIconicRadioButton).orientation = this.orientation;
                }
            }
        }

        /// <summary>
        /// Orientation as the WPF enum: Horizontal only for horizontal, Vertical otherwise.
        /// </summary>
        public Orientation stackPanelOrientation
        {
            get
            {
                if (m_orientation == PMOrientation.horizontal)
                {
                    return System.Windows.Controls.Orientation.Horizontal;
                }
                else
                {
                    return System.Windows.Controls.Orientation.Vertical;
                }
            }
        }

        /// <summary>
        /// Panel holding the buttons in the edit element, cached by EditLoadRadioButtonList;
        /// ChangeRadioButtonList does nothing while it is null.
        /// </summary>
        private StackPanel m_stackPanel;
        public StackPanel iconicRadioButtonsStackPanel
        {
            get
            {
                return this.m_stackPanel;
            }
            set
            {
                this.m_stackPanel = value;
            }
        }

        /// <summary>
        /// Properties-pane panel that receives one editor per button; set by EditPaneButtonFill.
        /// </summary>
        private StackPanel m_propertiesStackPanel = null;

        public StackPanel iconicRadioButtonPropertiesStackPanel
        {
            get
            {
                return this.m_propertiesStackPanel;
            }
            set
            {
                this.m_propertiesStackPanel = value;
            }
        }
        #endregion

        #region overrides


        /// <summary>
        /// Generates the base UI, then hooks the Loaded callback that fills the group and caches
        /// its button panel.
        /// </summary>
        public override void LocalGenerateUI()
        {
            base.LocalGenerateUI();
            SetUpEditPanelLoadedCallbacks();
        }

        /// <summary>
        /// Attaches EditLoadRadioButtonList to the edit element's Loaded event; uiElement must be a
        /// ContentControl by this point.
        /// </summary>
        public void SetUpEditPanelLoadedCallbacks()
        {
            (uiElement as ContentControl).Loaded += EditLoadRadioButtonList;
        }

        /// <summary>
        /// Adds or removes buttons so the group holds desiredCount. Growing gives each new button
        /// one nested control row and the same default icon that EditLoadRadioButtonList uses.
        /// Shrinking finds the button numbered desiredCount+1 and deletes every child from the end
        /// of the list back to and including it, so trailing rows go too. Example: [B1, R, B2, B3,
        /// R] shrunk to 2 deletes the last R, then B3.
        /// </summary>
        public void ChangeRadioButtonList(int currentCount, int desiredCount)
        {
            if (iconicRadioButtonsStackPanel != null)
            {
                if (currentCount != desiredCount)
                {
                    if (currentCount < desiredCount)
                    {

                        for (int buttonIndex = currentCount; buttonIndex < desiredCount; buttonIndex++)
                        {
                            PMIconicRadioButton iconicButton = PMIconicRadioButton.AddNewIconicRadioButton(sheet, this);
   

                            PMControlRow iconicControlRow = PMControlRow.AddNewControlRow(sheet, iconicButton);



                            PMIcon icon = PMIcon.AddNewIcon(sheet, iconicButton);
                            icon.SetAll("HEM_in");

                        }
                    }
                    else
                    {
                        int buttonCount = 0;
                        PMIconicRadioButton deleteFromButton = null;
                        for (int childIndex = 0; childIndex < placementChildList.Count; childIndex++)
                        {
                            if (placementChildList[childIndex] is PMIconicRadioButton)
                            {
                                buttonCount++;
                                if (buttonCount == (desiredCount + 1))
                                {
                                    deleteFromButton = placementChildList[childIndex] as PMIconicRadioButton;
                                    break;
                                }
                            }
                        }
                        for (int childIndex = placementChildList.Count - 1; childIndex >= 0; childIndex--)
                        {
                            PMVisibleElement visEl = placementChildList[childIndex] as PMVisibleElement;
                            if (placementChildList[childIndex] as PMIconicRadioButton == deleteFromButton)
                            {
                                sheet.m_pmWindow.deletePMC(visEl);
                                break;
                            }
                            else
                            {
                                if (visEl != null)
                                {
                                    sheet.m_pmWindow.deletePMC(visEl);
                                }
                            }
                        }
                        
                    }
                    // The UI is regenerated and the properties pane rebuilt, so the editors match
                    // the new set of buttons.
                    sheet.m_pmWindow.clearGenerateUIAndLoad(this);
                    EditPaneButtonFill(iconicRadioButtonPropertiesStackPanel);

                }
            }
        }

        /// <summary>
        /// Builds one editor block per button: a RadioButton whose IsChecked is two-way bound to
        /// the button's isChecked, holding text boxes for name, label (Content), row count and
        /// tooltip and a combo box for the icon. The argument is what gets cleared, but blocks are
        /// added to iconicRadioButtonPropertiesStackPanel, so callers pass that same panel, as
        /// EditPaneButtonFill and EditLoadRadioButtonList do.
        /// </summary>
        private void EditPaneEachButtonFill(StackPanel stackPanel)
        {
            stackPanel.Children.Clear();
            for (int childIndex = 0; childIndex < placementChildList.Count; childIndex++)
            {
                if (placementChildList[childIndex] is PMIconicRadioButton)
                {
                    PMIconicRadioButton button = placementChildList[childIndex] as PMIconicRadioButton;
                    RadioButton rbutton = new RadioButton();
                    

                    // Checking a button here sets its firstPressed to "true", which makes the
                    // group uncheck the other buttons through MakeThisButtonPressed.
                    Binding buttonBinding = new Binding("isChecked");
                    buttonBinding.Mode = BindingMode.TwoWay;
                    buttonBinding.Source = button;
                    buttonBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    rbutton.SetBinding(RadioButton.IsCheckedProperty, buttonBinding);


                    StackPanel panel = new StackPanel();
                    panel.Orientation = System.Windows.Controls.Orientation.Vertical;
                    panel.MinWidth = 200;
                    panel.Margin = new Thickness(0, 0, 0, 8);
                    rbutton.Content = panel;

                    
                    iconicRadioButtonPropertiesStackPanel.Children.Add(rbutton);

                    StackPanel namePropertySP = new StackPanel();
                    namePropertySP.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    panel.Children.Add(namePropertySP);


                    TextBlock nameTxt = new TextBlock();
                    nameTxt.Text = "name";
                    nameTxt.MinWidth = 60;
                    namePropertySP.Children.Add(nameTxt);

                    TextBox nameValue = new TextBox();
                    nameValue.MinWidth = 100;
                    namePropertySP.Children.Add(nameValue);

                    Binding nameBinding = new Binding("name");
                    nameBinding.Mode = BindingMode.TwoWay;
                    nameBinding.Source = button;
                    nameBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    nameValue.SetBinding(TextBox.TextProperty, nameBinding);

                    StackPanel labelPropertySP = new StackPanel();
                    labelPropertySP.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    panel.Children.Add(labelPropertySP);

                    TextBlock labelTxt = new TextBlock();
                    labelTxt.Text = "label";
                    labelTxt.MinWidth = 60;
                    labelPropertySP.Children.Add(labelTxt);

                    TextBox labelValue = new TextBox();
                    labelValue.MinWidth = 100;
                    labelPropertySP.Children.Add(labelValue);

                    Binding labelBinding = new Binding("Content");
                    labelBinding.Mode = BindingMode.TwoWay;
                    labelBinding.Source = button;
                    labelBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    labelValue.SetBinding(TextBox.TextProperty, labelBinding);

                    StackPanel rowCountPropertySP = new StackPanel();
                    rowCountPropertySP.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    panel.Children.Add(rowCountPropertySP);

                    TextBlock rowCountTxt = new TextBlock();
                    rowCountTxt.Text = "row count";
                    rowCountTxt.MinWidth = 60;
                    rowCountPropertySP.Children.Add(rowCountTxt);

                    TextBox rowCountValue = new TextBox();
                    rowCountValue.MinWidth = 100;
                    rowCountPropertySP.Children.Add(rowCountValue);

                    // Updates on every change, so each keystroke runs the rowCount setter: typing
                    // "12" first applies a count of 1, then 12, and text that does not parse is
                    // ignored.
                    Binding rowCountBinding = new Binding("rowCount");
                    rowCountBinding.Mode = BindingMode.TwoWay;
                    rowCountBinding.Source = button;
                    rowCountBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    rowCountValue.SetBinding(TextBox.TextProperty, rowCountBinding);


                    StackPanel tooltipPropertySP = new StackPanel();
                    tooltipPropertySP.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    panel.Children.Add(tooltipPropertySP);


                    TextBlock tooltipTxt = new TextBlock();
                    tooltipTxt.Text = "tooltip";
                    tooltipTxt.MinWidth = 60;
                    tooltipPropertySP.Children.Add(tooltipTxt);

                    TextBox tooltipValue = new TextBox();
                    tooltipPropertySP.Children.Add(tooltipValue);
                    tooltipValue.MinWidth = 100;

                    Binding tooltipBinding = new Binding("tooltip");
                    tooltipBinding.Mode = BindingMode.TwoWay;
                    tooltipBinding.Source = button;
                    tooltipBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    tooltipValue.SetBinding(TextBox.TextProperty, tooltipBinding);

                    StackPanel iconPropertySP = new StackPanel();
                    iconPropertySP.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    panel.Children.Add(iconPropertySP);

                    TextBlock iconTxt = new TextBlock();
                    iconTxt.Text = "icon";
                    iconTxt.MinWidth = 60;
                    iconPropertySP.Children.Add(iconTxt);

                    ComboBox iconValue = new ComboBox();
                    iconValue.MinWidth = 100;
                    iconPropertySP.Children.Add(iconValue);

                    // The selected icon writes through iconName, which updates the icon child and
                    // both rendered images; the choices come from the button's IconNames.
                    Binding iconBinding = new Binding("iconName");
                    iconBinding.Mode = BindingMode.TwoWay;
                    iconBinding.Source = button;
                    iconBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    iconValue.SetBinding(Selector.SelectedValueProperty, iconBinding);


                    Binding iconBindingSource = new Binding("IconNames");
                    iconBindingSource.Source = button;
                    iconValue.SetBinding(ItemsControl.ItemsSourceProperty, iconBindingSource);

                }
            }
        }

        /// <summary>
        /// Remembers the pane so later count changes can rebuild it, then fills it.
        /// </summary>
        public void EditPaneButtonFill(StackPanel stackPanel)
        {
            this.iconicRadioButtonPropertiesStackPanel = stackPanel;
            EditPaneEachButtonFill(stackPanel);
        }

        /// <summary>
        /// Loaded handler for the edit element. An empty group is first filled with intButtonCount
        /// default buttons, each with one nested control row and an icon, and the pane is refilled
        /// if it is already known. The button panel is then cached, which lets
        /// ChangeRadioButtonList act, and the group's UI is regenerated.
        /// </summary>
        public void EditLoadRadioButtonList(object sender, RoutedEventArgs re)
        {
            if (placementChildList.Count == 0)
            {
                for (int buttonIndex = 0; buttonIndex < intButtonCount; buttonIndex++)
                {
                    PMIconicRadioButton iconicButton = PMIconicRadioButton.AddNewIconicRadioButton(sheet, this);
                    
                    PMControlRow iconicControlRow = PMControlRow.AddNewControlRow(sheet, iconicButton);


                    PMIcon icon = PMIcon.AddNewIcon(sheet, iconicButton);
                    icon.SetAll("HEM_in");
                }
                if(iconicRadioButtonPropertiesStackPanel != null)
                {
                    EditPaneEachButtonFill(iconicRadioButtonPropertiesStackPanel);
                }
            }
            iconicRadioButtonsStackPanel = (getContainedPanel(uiElement) as StackPanel);
            sheet.m_pmWindow.clearGenerateUIAndLoad(this);
        }

        /// <summary>
        /// Unlike a single button, the group places its children in the template part named
        /// InnerCtrl; the result is null before the template has visual children.
        /// </summary>
        public override Panel getContainedPanel(System.Windows.UIElement inputUiElement)
        {
            Panel containedPanel = null;
            ContentControl ctrl = inputUiElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(ctrl) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
                containedPanel = ctrl.ContentTemplate.FindName("InnerCtrl", presenter) as Panel;
            }
            return containedPanel;
        }

        /// <summary>
        /// Unchecks every other button, matching by id instead of by reference. Each uncheck goes
        /// through that button's firstPressed setter and writes "false" to its XML; the pressed
        /// button itself is left for its own setter to mark.
        /// </summary>
        public void MakeThisButtonPressed(PMIconicRadioButton pressedButton)
        {
           
                for (int childIndex = 0; childIndex < placementChildList.Count; childIndex++)
                {
                    PMIconicRadioButton otherButton = placementChildList[childIndex] as PMIconicRadioButton;
                    if (otherButton != null && otherButton.id != pressedButton.id)
                    {
                        otherButton.isChecked = false;
                    }
                }
            
            
        }
        #endregion
    }
}

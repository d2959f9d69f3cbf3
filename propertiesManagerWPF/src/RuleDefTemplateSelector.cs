/// Simple Template Selector that chooses a template based on key types.
/// Adopted from MSDN: http://msdn2.microsoft.com/en-us/library/system.windows.controls.datatemplateselector(VS.85).aspx
/// This selector demonstrates use of different templates for each key component

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ContentBase;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Chooses how a RuleDef is shown: StaticText gets StaticTextTemplate, EditText gets
    /// EditTextTemplate, and every other display type falls back to ComboTemplate.
    /// </summary>
    public class RuleDefTemplateSelector : DataTemplateSelector
    {

        private DataTemplate _combo_template;
        /// <summary>
        /// If a template is left unset, matching rules get a null template and WPF renders them
        /// with its default presentation.
        /// </summary>
        public DataTemplate ComboTemplate
        {
            get { return _combo_template; }
            set { _combo_template = value; }
        }

        private DataTemplate _static_text_template;
        public DataTemplate StaticTextTemplate
        {
            get { return _static_text_template; }
            set { _static_text_template = value; }
        }

        private DataTemplate _edit_text_template;
        public DataTemplate EditTextTemplate
        {
            get { return _edit_text_template; }
            set { _edit_text_template = value; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
	        // Anything that is not a RuleDef, including null, leaves val null and is handed
	        // to the base selector.
	        RuleDef val = item as RuleDef;
	        if (val == null)
	        {
	            return base.SelectTemplate(item, container);
	        }

	        // The combo template is the default, so display types added to the enum later are
	        // shown as drop-down lists.
	        DataTemplate dt = this.ComboTemplate;
            //are you just a static text field?
            if (val.DisplayType == RuleDisplayTypeEnum.StaticText)
            {
                dt = this.StaticTextTemplate;
            }
            //do you just want a text string?
            else if (val.DisplayType == RuleDisplayTypeEnum.EditText)
            {
                dt = this.EditTextTemplate;
            }
	        return dt;
        }
    }
}

// Stand-in for the CAD host's content rule definition (namespace ContentBase): only what RuleDefTemplateSelector reads.
namespace ContentBase
{
    public enum RuleDisplayTypeEnum
    {
        ComboBox,
        StaticText,
        EditText
    }

    public class RuleDef
    {
        public RuleDisplayTypeEnum DisplayType { get; set; }
    }
}

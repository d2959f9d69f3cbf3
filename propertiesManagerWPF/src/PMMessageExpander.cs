using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// An expander kept under its own MessageExpander tag.
    /// </summary>
    public class PMMessageExpander : PMExpander
    {
        public PMMessageExpander(XmlElement element, PMSheet inputSheet) : base(element, inputSheet)
        {
        }

        public override string xmlName
        {
            get { return "MessageExpander"; }
        }
    }
}

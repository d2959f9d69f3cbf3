using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// The label of a 3DCC page.
    /// </summary>
    public class PMLabel3DCC : PMLabel
    {
        public PMLabel3DCC(XmlElement element, PMSheet inputSheet) : base(element, inputSheet)
        {
        }
    }
}

using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// A HeaderRow element: a control row at the head of its container.
    /// </summary>
    public class PMHeaderRow : PMControlRow
    {
        public PMHeaderRow(XmlElement element, PMSheet inputSheet) : base(element, inputSheet)
        {
        }
    }
}

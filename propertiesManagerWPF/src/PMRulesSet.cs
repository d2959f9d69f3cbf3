using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// One set of filters inside a Rules node; the filters flagged parentFilter name the data
    /// parent the set belongs to.
    /// </summary>
    public class PMRulesSet : PMLogicalNode
    {
        private PMJoin m_join;

        public OrderedDictionary filters
        {
            get { return placementChildList; }
        }

        public List<PMFilter> theParentFilterList
        {
            get
            {
                List<PMFilter> parentFilters = new List<PMFilter>();
                foreach (object child in placementChildList.Values)
                {
                    PMFilter filter = child as PMFilter;
                    if (filter != null && filter.parentFilter == "true")
                        parentFilters.Add(filter);
                }
                return parentFilters;
            }
        }

        public PMRulesSet(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            // Like Rules, a rule set has no id in the XML and gets a local one.
            m_id = sheet.GetNextLocalId();
            join = element.GetAttribute("join");
        }

        protected PMRulesSet(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("RulesSet");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            join = "none";
            placementParent = parentNode;
        }

        public static PMRulesSet AddNewRulesSet(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewRulesSet(inputSheet, parentNode, -1);
        }

        public static PMRulesSet AddNewRulesSet(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMRulesSet newElementNode = new PMRulesSet(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newElementNode, inputSheet, parentNode, placementIndex);
            return newElementNode;
        }

        /// <summary>
        /// Written and read like PMRules.join: anything but intersect or union is "none".
        /// </summary>
        public string join
        {
            get
            {
                switch (m_join)
                {
                    case PMJoin.intersect:
                        return "intersect";
                    case PMJoin.union:
                        return "union";
                    default:
                        return "none";
                }
            }
            set
            {
                switch (value)
                {
                    case "intersect":
                        m_join = PMJoin.intersect;
                        break;
                    case "union":
                        m_join = PMJoin.union;
                        break;
                    default:
                        m_join = PMJoin.none;
                        break;
                }
                xmlElement.SetAttribute("join", join);
            }
        }

        /// <summary>
        /// The control of the last parent filter, or "" when the set has none.
        /// </summary>
        public string getParentId()
        {
            List<PMFilter> parentFilters = theParentFilterList;
            if (parentFilters.Count == 0)
                return "";
            return parentFilters[parentFilters.Count - 1].controlId;
        }
    }
}

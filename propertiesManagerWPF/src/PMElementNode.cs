using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Node of the property-manager tree that wraps one XML element. Children are kept in
    /// placement order, keyed by id; the sheet keeps the id and xId registries.
    /// </summary>
    public abstract class PMElementNode : PMNode, INotifyPropertyChanged
    {
        /// <summary>
        /// Suffix of the table that keeps the data behind a control's lookup table.
        /// </summary>
        public const string dataBehindString = "_dataBehind";

        protected string m_id;
        private string m_xId;
        private PMElementNode m_visibilityParent;
        private bool m_bLoaded;

        public PMSheet sheet { get; set; }
        public XmlElement xmlElement { get; set; }

        public OrderedDictionary placementChildList = new OrderedDictionary();
        public OrderedDictionary referenceChildList = new OrderedDictionary();
        public OrderedDictionary visibilityChildList = new OrderedDictionary();
        public PMElementNode referenceParent { get; set; }

        /// <summary>
        /// A data-parent list as an ordered dictionary of parent id to parent element.
        /// </summary>
        public sealed class parentListType
        {
            private readonly OrderedDictionary m_list;

            private parentListType(OrderedDictionary list)
            {
                m_list = list;
            }

            public static implicit operator parentListType(OrderedDictionary list)
            {
                return list == null ? null : new parentListType(list);
            }

            public static implicit operator OrderedDictionary(parentListType list)
            {
                return list == null ? null : list.m_list;
            }
        }

        #region notification
        public event PropertyChangedEventHandler PropertyChanged;

        public void Notify(string propName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        public virtual void NotifyAll()
        {
        }

        public virtual void NotifyWarnings()
        {
        }
        #endregion notification

        #region identity
        /// <summary>
        /// Writes the id attribute; a registered node is re-keyed in the sheet registry and in its
        /// parent's placementChildList, where it keeps its place.
        /// </summary>
        public string id
        {
            get { return m_id; }
            set
            {
                string oldId = m_id;
                m_id = value;
                if (xmlElement != null)
                    xmlElement.SetAttribute("id", value);
                if (oldId == null || oldId == value)
                    return;
                if (sheet != null && sheet.GetIdElement(oldId) == this)
                {
                    sheet.RemoveIdElement(oldId);
                    sheet.AddIdElement(this);
                }
                PMElementNode parent = placementParent as PMElementNode;
                if (parent != null && parent.placementChildList[oldId] == this)
                {
                    int index = parent.GetPlacementChildIndex(oldId);
                    parent.placementChildList.RemoveAt(index);
                    parent.placementChildList.Insert(index, value, this);
                }
            }
        }

        /// <summary>
        /// Writes the xId attribute and keeps sheet.xIdElements as xId to node.
        /// </summary>
        public string xId
        {
            get { return m_xId; }
            set
            {
                // A sheet is its own registry, also before its sheet is set.
                PMSheet registry = sheet ?? this as PMSheet;
                if (registry != null && !string.IsNullOrEmpty(m_xId) && registry.xIdElements[m_xId] == this)
                    registry.xIdElements.Remove(m_xId);
                m_xId = value;
                if (xmlElement != null)
                    xmlElement.SetAttribute("xId", value);
                if (registry != null && !string.IsNullOrEmpty(value) && !registry.xIdElements.Contains(value))
                    registry.xIdElements.Add(value, this);
            }
        }

        public string id3DCC
        {
            get { return getId3DCC(id); }
        }

        /// <summary>
        /// The configurator id of a control: handed out from the sheet's counter on first use in
        /// an export and kept in sheet.id3DCCDictionary. The design-table row control id_999 is
        /// the configurator's rule 999 (see AuthoringDataConvertor).
        /// </summary>
        public string getId3DCC(string controlId)
        {
            if (controlId == "id_999")
                return "999";
            if (!sheet.id3DCCDictionary.Contains(controlId))
                sheet.id3DCCDictionary.Add(controlId, sheet.getNext3DCCId());
            return sheet.id3DCCDictionary[controlId] as string;
        }

        /// <summary>
        /// True for a node loaded from a definition, or once the definition is saved.
        /// </summary>
        public bool isSaved()
        {
            return m_bLoaded || propertyManagerWPFAppData.Instance.isSaveUpToDate;
        }
        #endregion identity

        #region tree
        public PMElementNode visibilityParent
        {
            get { return m_visibilityParent; }
            set
            {
                if (m_visibilityParent != null && id != null && m_visibilityParent.visibilityChildList[id] == this)
                    m_visibilityParent.visibilityChildList.Remove(id);
                m_visibilityParent = value;
                if (value != null && id != null && !value.visibilityChildList.Contains(id))
                    value.visibilityChildList.Add(id, this);
            }
        }

        /// <summary>
        /// First child of the type of typeSelector (the argument only selects the type), or null.
        /// </summary>
        public T getChild<T>(T typeSelector) where T : PMElementNode
        {
            foreach (object child in placementChildList.Values)
            {
                if (child is T)
                    return (T)child;
            }
            return null;
        }

        /// <summary>
        /// Registers a node built by a new-element constructor and places it under parent: a
        /// negative index or one past the end appends. The XML follows the placement order.
        /// </summary>
        public static void AddNewElementNode(PMElementNode newNode, PMSheet s, PMElementNode parent, int placementIndex)
        {
            s.AddIdElement(newNode);
            if (placementIndex < 0 || placementIndex >= parent.placementChildList.Count)
                parent.placementChildList.Add(newNode.id, newNode);
            else
                parent.placementChildList.Insert(placementIndex, newNode.id, newNode);
            ReorderXml(parent);
        }

        /// <summary>
        /// Returns the nodes that depend on this one (visibility children and data children);
        /// while there are any, nothing is removed. Otherwise the node leaves its parent, the XML
        /// and the registries, with its subtree, and an empty dictionary is returned.
        /// </summary>
        public OrderedDictionary RemoveElementNode()
        {
            OrderedDictionary dependants = CopyOrderedDictionary(visibilityChildList);
            PMVisibleElement visibleElement = this as PMVisibleElement;
            if (visibleElement != null)
            {
                foreach (DictionaryEntry entry in visibleElement.CurrentDataChildren)
                {
                    if (!dependants.Contains(entry.Key))
                        dependants.Add(entry.Key, entry.Value);
                }
            }
            if (dependants.Count > 0)
                return dependants;

            if (visibleElement != null)
            {
                foreach (PMVisibleElement dataParent in visibleElement.CurrentDataParentList.Values)
                    visibleElement.updateDataChildren(dataParent, null);
                visibleElement.updateVisibilityChildren(visibilityParent as PMVisibleElement, null);
            }
            PMElementNode parent = placementParent as PMElementNode;
            if (parent != null && id != null && parent.placementChildList[id] == this)
                parent.placementChildList.Remove(id);
            if (xmlElement != null && xmlElement.ParentNode != null)
                xmlElement.ParentNode.RemoveChild(xmlElement);
            iUnregister();
            return dependants;
        }

        private void iUnregister()
        {
            visibilityParent = null;
            if (referenceParent != null && id != null && referenceParent.referenceChildList[id] == this)
                referenceParent.referenceChildList.Remove(id);
            if (sheet != null)
            {
                if (id != null && sheet.GetIdElement(id) == this)
                    sheet.RemoveIdElement(id);
                if (!string.IsNullOrEmpty(xId) && sheet.xIdElements[xId] == this)
                    sheet.xIdElements.Remove(xId);
            }
            foreach (PMElementNode child in placementChildList.Values)
                child.iUnregister();
        }

        /// <summary>
        /// Puts the XML children of node that belong to its placement children in placement order.
        /// </summary>
        public static void ReorderXml(PMElementNode node)
        {
            XmlNode previous = null;
            foreach (PMElementNode child in node.placementChildList.Values)
            {
                XmlElement element = child.xmlElement;
                if (element == null || element.ParentNode != node.xmlElement)
                    continue;
                if (previous != null && element.PreviousSibling != previous)
                    node.xmlElement.InsertAfter(element, previous);
                previous = element;
            }
        }

        public void AddPlacementChild(PMElementNode c)
        {
            placementChildList.Add(c.id, c);
        }

        public void RemovePlacementChild(string childId)
        {
            placementChildList.Remove(childId);
        }

        /// <summary>
        /// Index of the child with that id in placement order, or -1.
        /// </summary>
        public int GetPlacementChildIndex(string childId)
        {
            int index = 0;
            foreach (object key in placementChildList.Keys)
            {
                if (key.Equals(childId))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// True for a column name of a control's range bound: it ends in "_min" or "_max".
        /// </summary>
        public static bool isId_minOr_max(string columnName)
        {
            return columnName != null && (columnName.EndsWith("_min") || columnName.EndsWith("_max"));
        }

        /// <summary>
        /// Shallow copy in the same order.
        /// </summary>
        public static OrderedDictionary CopyOrderedDictionary(OrderedDictionary src)
        {
            OrderedDictionary copy = new OrderedDictionary();
            foreach (DictionaryEntry entry in src)
                copy.Add(entry.Key, entry.Value);
            return copy;
        }
        #endregion tree

        #region load and link
        public abstract PMElementNode CreateChild(XmlElement element, PMNode placementParent, PMSheet sheet);

        /// <summary>
        /// Builds the children from the XML, each before its own children. Rules written in the
        /// 1.00 format are converted to rule sets once their filters are loaded.
        /// </summary>
        public virtual void Populate(DTFormsComponentWin_c theWindow)
        {
            List<XmlElement> elements = new List<XmlElement>();
            foreach (XmlNode node in xmlElement.ChildNodes)
            {
                if (node is XmlElement)
                    elements.Add(node as XmlElement);
            }
            foreach (XmlElement element in elements)
            {
                PMElementNode child = CreateChild(element, this, sheet);
                if (child != null)
                {
                    child.m_bLoaded = true;
                    placementChildList.Add(child.id, child);
                    child.Populate(theWindow);
                }
            }
            PMRules rules = this as PMRules;
            if (rules != null)
                rules.convertVersion(sheet.version, "2.00");
        }

        /// <summary>
        /// Links each filter, values lookup and get-value to the node its id names (referenceParent)
        /// and lists it in that node's referenceChildList. bClear first empties the lists.
        /// </summary>
        public void RecursePopulateReference(bool bClear)
        {
            if (bClear)
                referenceChildList.Clear();
            string referenceId = null;
            if (this is PMFilter)
                referenceId = (this as PMFilter).table;
            else if (this is PMValuesLookup)
                referenceId = (this as PMValuesLookup).table;
            else if (this is PMGetValue)
                referenceId = (this as PMGetValue).controlId;
            PMElementNode target = sheet.GetIdElement(referenceId);
            if (target != null)
            {
                referenceParent = target;
                if (!target.referenceChildList.Contains(id))
                    target.referenceChildList.Add(id, this);
            }
            foreach (PMElementNode child in placementChildList.Values)
                child.RecursePopulateReference(bClear);
        }

        public void RecursivePopulateCurrentDataParentLists()
        {
            PMVisibleElement visibleElement = this as PMVisibleElement;
            if (visibleElement != null && visibleElement.valuesLookup != null)
                visibleElement.valuesLookup.SetCurrentDataParentList(visibleElement.CurrentDataParentList, visibleElement);
            foreach (PMElementNode child in placementChildList.Values)
                child.RecursivePopulateCurrentDataParentLists();
        }

        /// <summary>
        /// Sets the visibility parent of each element from the control its active state switches
        /// on.
        /// </summary>
        public void RecursePopulateVisibility()
        {
            PMVisibleElement visibleElement = this as PMVisibleElement;
            if (visibleElement != null && visibleElement.ActiveState != null)
            {
                PMSwitch theSwitch = visibleElement.ActiveState.theSwitch;
                if (theSwitch != null && theSwitch.switchOperand != null && theSwitch.switchOperand.getValue != null)
                    visibleElement.LoadXMLCurrentVisibility = theSwitch.switchOperand.getValue.controlId;
            }
            foreach (PMElementNode child in placementChildList.Values)
                child.RecursePopulateVisibility();
        }

        /// <summary>
        /// Adds the tables the subtree's lookups and filters read, each with its data-behind table.
        /// </summary>
        public void RecurseFindUsedTables(List<string> usedTables)
        {
            string table = null;
            if (this is PMValuesLookup)
                table = (this as PMValuesLookup).table;
            else if (this is PMFilter)
                table = (this as PMFilter).table;
            if (!string.IsNullOrEmpty(table) && !usedTables.Contains(table))
            {
                usedTables.Add(table);
                usedTables.Add(table + dataBehindString);
            }
            foreach (PMElementNode child in placementChildList.Values)
                child.RecurseFindUsedTables(usedTables);
        }
        #endregion load and link

        #region export
        /// <summary>
        /// Writes this node's configurator element and, under it, its children's; a node that
        /// writes nothing ends the walk for its subtree.
        /// </summary>
        public void Populate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
        {
            XmlElement element = LocalPopulate3DCC(xmlDocument, parentElement);
            if (element == null)
                return;
            foreach (PMElementNode child in placementChildList.Values)
                child.Populate3DCC(xmlDocument, element);
        }

        public virtual XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
        {
            return null;
        }
        #endregion export
    }
}

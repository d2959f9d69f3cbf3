namespace propertiesManagerWPF
{
    /// <summary>
    /// Top layer node of PropertyManager objects hierarchy
    /// </summary>
    public abstract class PMNode
    {
        private PMNode _placementParent;

        /// <summary>
        /// This is the node under which this one is placed in the hierarchy, and it may differ from
        /// the XML parent.
        /// </summary>
        public PMNode placementParent
        {
            get { return _placementParent; }
            set { this._placementParent = value; }
        }
    }
}

namespace propertiesManagerWPF {
    /// <summary>
    /// Used to contain combobox options for visibility and data parents
    /// old way of getting parents from the parent list caused visible element's
    /// "parent" property to change when a pm was saved.
    /// </summary>
    public class ParentListOptions {
        string m_name;
        string m_id;
        public string name {
            get { return m_name; }
            set { m_name = value; }
        }
        public string id {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// Defaults match the "None" option: empty id and name "None".
        /// </summary>
        public ParentListOptions() {
            name = "None";
            id = "";
        }
    }
}

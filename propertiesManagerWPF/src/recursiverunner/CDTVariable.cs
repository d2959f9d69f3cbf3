/*
 * Wraps an IValues sequence as an IVariable and ties it to a named design-table column, with an
 * optional coupler variable that is reset alongside it. Callers step through values with goNext
 * and read current, currentWeight and valueCount. setDTValues stores one CDTValue as both the
 * general value source and the design-table value. Only after that call do addValue,
 * setConfigurationName and getFromDesignTable have any effect.
 */
namespace propertiesManagerWPF.recursiverunner
{
    class CDTVariable : IVariable
    {
        public enum variableType_e
        {
            DVT_GENERIC = 0,
            DVT_PARTNUMBER = 1,
            DVT_CONFIGURATION = 2
        }
        public CDTVariable(IVariable coupler, long id, string nameIn, string dtName)
        {
            m_coupler = coupler;
            m_id = id;
            m_name = nameIn;
            m_dtVariableName = dtName;
        }
        public long id() {return m_id;}
        public string name() { return m_name; }
        public string dtname() { return m_dtVariableName; }
        public IValues values() {return m_values;}
        public variableType_e type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public bool isDriving
        {
            get { return m_bDriving; }
            set { m_bDriving = value; }
        }
        public void setValues(IValues values) { m_values = values; }
        public void setDTValues(CDTValue values) { m_values = values; m_dtvalue = values; }
        public void addValue(string value) 
        {
            if (m_dtvalue != null)
                m_dtvalue.addValue(value);
        }
        /// <summary>
        /// Needs values set beforehand. The coupler, if present, is reset too.
        /// </summary>
        public void reset()
        {
            m_values.reset();
            if (m_coupler != null) m_coupler.reset();
        }
        public string current {  get { return m_values.current(); } }
        public bool hasNext {
            get { return m_values.hasNext(); }
        }
        /// <summary>
        /// Returns false at the end of the sequence and leaves current unchanged, so a loop can
        /// stop on false.
        /// </summary>
        public bool goNext()
        {
            if (!m_values.hasNext()) return false;
            m_values.next();
            return true;
        }
        public int currentWeight { get { return m_values.currentWeight(); } }
        public int valueCount { get { return m_values.count(); } }
        public void setConfigurationName(string name)
        {
            // Only a configuration-type variable with a CDTValue and an id other than 999 takes
            // the name.
            if (m_dtvalue != null && variableType_e.DVT_CONFIGURATION == m_type && 999 != m_id)
                m_dtvalue.setCurrentValue(name);
        }
        public void getFromDesignTable(DesignTable dt)
        {
            // A null or empty column name, or a null cell value, leaves the current value as it
            // was.
            if (m_dtvalue != null && m_dtVariableName != null && m_dtVariableName.Length > 0)
            {
                string sValue = dt.getDTValue(m_dtVariableName);
                if (sValue != null) 
                    m_dtvalue.setCurrentValue(sValue);
            }
        }
        public void setToDesignTable(DesignTable dt)
        {
            // Writes the current value into the named column. Values must already be set, since
            // m_values.current() is called directly.
            if (m_dtVariableName != null && m_dtVariableName.Length > 0)
                dt.setDTValue(m_dtVariableName, m_values.current(), true);
        }
        private IVariable m_coupler = null;
        private long m_id = -1;
        private string m_name = "";
        private string m_dtVariableName = "";
        /// <summary>
        /// Variables count as driving unless a caller clears this.
        /// </summary>
        private bool m_bDriving = true;
        private IValues m_values = null;
        private CDTValue m_dtvalue = null;
        private variableType_e m_type = variableType_e.DVT_GENERIC;
    }
}

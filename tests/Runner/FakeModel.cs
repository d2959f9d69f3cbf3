using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using CmdInterface;
using propertiesManagerWPF.recursiverunner;

namespace propertiesManager.Tests.Runner
{
    // Temporary couplers over an in-memory model, until the host stand-in's are merged.
    class FakeModel : IContentDT, IContentXml, IContentFile, IRuleSolver
    {
        public byte[] stored = new byte[0];
        MemoryStream m_stream;
        Dictionary<string, string> m_current = new Dictionary<string, string>();
        OrderedDictionary m_table = new OrderedDictionary();
        List<IVariable> m_variables = new List<IVariable>();

        public static FakeModel SingleRow()
        {
            FakeModel m = new FakeModel();
            m.m_current["Length@Sketch1"] = "10";
            m.m_current["Width@Sketch1"] = "5";
            m.iUpdate();
            m.m_table["Default"] = new OrderedDictionary { { "Length@Sketch1", "10" }, { "Width@Sketch1", "5" }, { "$PARTNUMBER", "P-10-5" } };
            m.m_variables.Add(new Var(1, "Length", "Length@Sketch1", "10", "20", "30"));
            m.m_variables.Add(new Var(2, "Width", "Width@Sketch1", "5", "6"));
            return m;
        }

        public static FakeModel MultipleRow()
        {
            FakeModel m = new FakeModel();
            foreach (string row in new[] { "A", "B", "C" })
                m.m_table[row] = new OrderedDictionary { { "Length@Sketch1", row == "A" ? "10" : "20" }, { "$PARTNUMBER", "P-" + row } };
            m.m_current["Length@Sketch1"] = "10";
            m.m_current["$PARTNUMBER"] = "P-A";
            m.m_variables.Add(new Var(1, "Length", "Length@Sketch1", "10", "20"));
            m.m_variables.Add(new Var(999, "Configuration", "$CONFIGURATION"));
            return m;
        }

        public CRecursiveRunner NewRunner()
        {
            propertiesManagerWPF.DesignTable.Instance.initialize(this, false);
            return new CRecursiveRunner(this, this, this, this);
        }

        void iUpdate()
        {
            if (m_current.ContainsKey("Width@Sketch1"))
                m_current["$PARTNUMBER"] = "P-" + m_current["Length@Sketch1"] + "-" + m_current["Width@Sketch1"];
        }

        public OrderedDictionary getColumnNames()
        {
            OrderedDictionary columns = new OrderedDictionary();
            foreach (string c in m_current.Keys) columns[c] = false;
            return columns;
        }
        public List<string> getRowNames() { return m_table.Keys.Cast<string>().Take(m_table.Count == 1 ? 1 : 0).ToList(); }
        public OrderedDictionary getDesignTable() { return m_table; }
        public Dictionary<string, string> getDefaultValues() { return new Dictionary<string, string>(m_current); }
        public List<string> getDesignTableKywds()
        {
            List<string> k = Enumerable.Range(0, 18).Select(i => "$KW" + i).ToList();
            k[0] = "$PARTNUMBER"; k[3] = "$STATE"; k[4] = "$CONFIGURATION"; k[6] = "$PRP";
            return k;
        }
        public void getDesignTableValueKywds(List<string> full, List<string> shortKw)
        {
            full.AddRange(new[] { "YES", "NO", "SUPPRESSED", "UNSUPPRESSED", "LIGHTWEIGHT", "RESOLVED", "CONFIG", "DOC", "PARENT" });
            shortKw.AddRange(new[] { "Y", "N", "S", "U", "L", "R", "C", "D", "P" });
        }
        public OrderedDictionary getRange(int sheetIndex, int fromRow, int fromColumn, int maxRowIndex) { return null; }
        public bool writeRow(Dictionary<string, string> values, long rowIndex, bool bWriteAll, bool bUpdateModel)
        {
            foreach (var kv in values) if (m_current.ContainsKey(kv.Key)) m_current[kv.Key] = kv.Value;
            iUpdate();
            return !(m_current["Length@Sketch1"] == "30" && m_current.GetValueOrDefault("Width@Sketch1") == "6");
        }
        public void clearChangedFlag() { }

        public void setMemoryStream(MemoryStream stream) { m_stream = stream; }
        public void loadPartNumberXml() { m_stream.Write(stored, 0, stored.Length); m_stream.Position = 0; }
        public void savePartNumberXml() { stored = m_stream.ToArray(); }

        public bool setConfig(string configurationName, bool bSkipModelUpdate) { return m_table.Contains(configurationName); }
        public void revertConfig(bool bUpdateModel) { }
        public bool saveActiveConfig(string filePath, bool bMultipleConfiguration, bool bReplaceExisting, bool bUpdateModel)
        {
            File.WriteAllText(filePath, m_current["$PARTNUMBER"]);
            return true;
        }
        public string getTitle() { return "Bracket.part"; }

        public bool initialize() { return true; }
        public void clear() { }
        public List<IVariable> getVariables() { return m_variables; }
        public List<IVariable> solve(IVariable var) { return new List<IVariable>(); }

        class Var : IVariable, IValues
        {
            long m_id; string m_name, m_dtname; string[] m_values; int m_index;
            public Var(long id, string name, string dtname, params string[] values) { m_id = id; m_name = name; m_dtname = dtname; m_values = values; }
            public long id() { return m_id; }
            public string name() { return m_name; }
            public string dtname() { return m_dtname; }
            public IValues values() { return this; }
            public void reset() { m_index = 0; }
            public string current() { return m_index < m_values.Length ? m_values[m_index] : null; }
            public bool hasNext() { return m_index + 1 < m_values.Length; }
            public string next() { ++m_index; return current(); }
            public int currentWeight() { return 1; }
            public int count() { return m_values.Length; }
        }
    }
}

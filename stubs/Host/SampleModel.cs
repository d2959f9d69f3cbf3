// Stand-in for the CAD host: a model on disk with its design table, part-number XML and configurations, seen through the add-in's couplers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CmdInterface;
using propertiesManagerWPF;

namespace Host
{
    /// <summary>
    /// A model folder holds:
    /// - one *.model file, the model: its file name is the title; lines name=value, where
    ///   "configuration" names the active configuration and the others are current values that
    ///   differ from that configuration's row;
    /// - designtable.csv: a header (the row-name cell, then the columns), then one line per
    ///   configuration; plain commas, no quoting;
    /// - rules.txt: the model's equations, driven column=template, {column} being that column's
    ///   current value;
    /// - partnumbers.xml: the part-number XML kept with the model.
    /// Lines starting with '#' are comments. Edits stay in memory, except the part-number XML and
    /// saved configurations.
    /// </summary>
    public class SampleModel : IContentDT, IContentXml, IContentFile
    {
        public const string DesignTableFile = "designtable.csv";
        public const string RulesFile = "rules.txt";
        public const string PartNumberXmlFile = "partnumbers.xml";
        private const string ConfigurationLine = "configuration";

        public SampleModel(string folder)
        {
            m_folder = folder;
            m_modelFile = Directory.GetFiles(folder, "*.model").Single();
            string[] lines = File.ReadAllLines(Path.Combine(folder, DesignTableFile));
            string[] header = lines[0].Split(',');
            m_rowNameHeader = header[0];
            m_columns = header.Skip(1).ToList();
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                string[] cells = line.Split(',');
                var row = iNewValues();
                for (int i = 0; i < m_columns.Count; i++)
                    row[m_columns[i]] = i + 1 < cells.Length ? cells[i + 1] : "";
                m_rowNames.Add(cells[0]);
                m_rows.Add(row);
            }
            foreach (var rule in iReadPairs(Path.Combine(folder, RulesFile)))
                m_rules[rule.Key] = rule.Value;
            revertConfig(false);
        }

        public string activeConfiguration { get { return m_active; } }
        public bool isChanged { get { return m_bChanged; } }
        public IDictionary<string, string> rules { get { return m_rules; } }

        /// <summary>
        /// The columns a rule solver steps through: dimensions and feature states not driven by a rule.
        /// </summary>
        public List<string> drivingColumns
        {
            get
            {
                string stateKeyword = getDesignTableKywds()[(int)dtKeyWords_e.dt_stateKywd];
                return m_columns.Where(c => !m_rules.ContainsKey(c) &&
                    (!c.StartsWith("$") || c.StartsWith(stateKeyword, StringComparison.OrdinalIgnoreCase))).ToList();
            }
        }

        /// <summary>
        /// The template with each {column} replaced by its value in values ("" when absent).
        /// </summary>
        public static string evaluate(string template, IDictionary<string, string> values)
        {
            return Regex.Replace(template, @"\{([^}]*)\}", m => values.TryGetValue(m.Groups[1].Value, out string v) ? v : "");
        }

        #region IContentDT

        /// <summary>
        /// Every column is written in the stand-in's own keywords, hence true (local language).
        /// </summary>
        public OrderedDictionary getColumnNames()
        {
            var columns = new OrderedDictionary();
            foreach (string column in m_columns)
                columns.Add(column, true);
            return columns;
        }

        public List<string> getRowNames()
        {
            return new List<string>(m_rowNames);
        }

        public OrderedDictionary getDesignTable()
        {
            var table = new OrderedDictionary();
            for (int r = 0; r < m_rows.Count; r++)
            {
                var row = new OrderedDictionary();
                foreach (string column in m_columns)
                    row.Add(column, m_rows[r][column]);
                table.Add(m_rowNames[r], row);
            }
            return table;
        }

        public Dictionary<string, string> getDefaultValues()
        {
            return new Dictionary<string, string>(m_current, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The stand-in's own spelling: each dtKeyWords_e name without "dt_" and "Kywd", upper case, after '$'.
        /// </summary>
        public List<string> getDesignTableKywds()
        {
            return iKeywordNames(typeof(dtKeyWords_e)).Select(n => "$" + n).ToList();
        }

        /// <summary>
        /// Each dtValueKeyWords_e name without "dtv_" and "Kywd", upper case; the short form is its first letter.
        /// </summary>
        public void getDesignTableValueKywds(List<string> fullKeywords, List<string> shortKeywords)
        {
            foreach (string name in iKeywordNames(typeof(dtValueKeyWords_e)))
            {
                fullKeywords.Add(name);
                shortKeywords.Add(name.Substring(0, 1));
            }
        }

        /// <summary>
        /// The design table seen as a spreadsheet: sheet 1, rows and columns counted from 1 as in a
        /// cell address (row 1 is the header, column 1 the row names). Gives the cells of column
        /// fromColumn from row fromRow to maxRowIndex, keyed by row number; cells outside the table
        /// are left out.
        /// </summary>
        public OrderedDictionary getRange(int sheetIndex, int fromRow, int fromColumn, int maxRowIndex)
        {
            var cells = new OrderedDictionary();
            if (sheetIndex != 1 || fromColumn < 1 || fromColumn > m_columns.Count + 1)
                return cells;
            for (int r = Math.Max(fromRow, 1); r <= Math.Min(maxRowIndex, m_rows.Count + 1); r++)
            {
                if (r == 1)
                    cells.Add(r, fromColumn == 1 ? m_rowNameHeader : m_columns[fromColumn - 2]);
                else
                    cells.Add(r, fromColumn == 1 ? m_rowNames[r - 2] : m_rows[r - 2][m_columns[fromColumn - 2]]);
            }
            return cells;
        }

        /// <summary>
        /// rowIndex -1 writes the model's current values, and the model then recomputes its driven
        /// columns from the rules; another index writes that design-table row. Unknown columns are
        /// ignored; every value given is written. With bUpdateModel the model is rebuilt, which fails
        /// when a dimension (a name@feature column) is not a number.
        /// </summary>
        public bool writeRow(Dictionary<string, string> values, long rowIndex, bool bWriteAll, bool bUpdateModel)
        {
            var target = rowIndex < 0 ? m_current : m_rows[(int)rowIndex];
            foreach (var cell in values)
            {
                if (target.ContainsKey(cell.Key) && target[cell.Key] != cell.Value)
                {
                    target[cell.Key] = cell.Value;
                    m_bChanged = true;
                }
            }
            if (rowIndex < 0)
                iApplyRules();

            if (bUpdateModel)
            {
                foreach (string column in m_columns.Where(c => !c.StartsWith("$") && c.Contains("@")))
                {
                    if (!double.TryParse(target[column], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                        return false;
                }
            }
            return true;
        }

        public void clearChangedFlag()
        {
            m_bChanged = false;
        }

        #endregion

        #region IContentXml

        public void setMemoryStream(MemoryStream stream)
        {
            m_stream = stream;
        }

        public void loadPartNumberXml()
        {
            string path = Path.Combine(m_folder, PartNumberXmlFile);
            if (File.Exists(path))
            {
                byte[] bytes = File.ReadAllBytes(path);
                m_stream.Write(bytes, 0, bytes.Length);
            }
            m_stream.Position = 0;
        }

        /// <summary>
        /// An empty stream removes the stored XML.
        /// </summary>
        public void savePartNumberXml()
        {
            string path = Path.Combine(m_folder, PartNumberXmlFile);
            byte[] bytes = m_stream.ToArray();
            if (bytes.Length == 0)
                File.Delete(path);
            else
                File.WriteAllBytes(path, bytes);
        }

        #endregion

        #region IContentFile

        /// <summary>
        /// Makes a design-table row the active configuration; false for an unknown name.
        /// </summary>
        public bool setConfig(string configurationName, bool bSkipModelUpdate)
        {
            int index = m_rowNames.IndexOf(configurationName);
            if (index < 0)
                return false;
            m_active = configurationName;
            m_current = iNewValues(m_rows[index]);
            return true;
        }

        /// <summary>
        /// Back to the model as stored in its file: its active configuration and current values.
        /// </summary>
        public void revertConfig(bool bUpdateModel)
        {
            var stored = iReadPairs(m_modelFile);
            string active;
            if (!stored.TryGetValue(ConfigurationLine, out active) || !setConfig(active, true))
                setConfig(m_rowNames[0], true);
            foreach (var value in stored.Where(v => m_current.ContainsKey(v.Key)))
                m_current[value.Key] = value.Value;
        }

        /// <summary>
        /// Writes the active configuration as a model file of its own (the same format as the
        /// model file, with all current values). An existing file is kept unless bReplaceExisting.
        /// </summary>
        public bool saveActiveConfig(string filePath, bool bMultipleConfiguration, bool bReplaceExisting, bool bUpdateModel)
        {
            if (File.Exists(filePath) && !bReplaceExisting)
                return false;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            var lines = new List<string> { ConfigurationLine + "=" + m_active };
            lines.AddRange(m_columns.Select(c => c + "=" + m_current[c]));
            File.WriteAllLines(filePath, lines);
            return true;
        }

        public string getTitle()
        {
            return Path.GetFileName(m_modelFile);
        }

        #endregion

        private void iApplyRules()
        {
            foreach (var rule in m_rules)
            {
                if (m_current.ContainsKey(rule.Key))
                    m_current[rule.Key] = evaluate(rule.Value, m_current);
            }
        }

        private static IEnumerable<string> iKeywordNames(Type keywordEnum)
        {
            return Enum.GetNames(keywordEnum).Where(n => !n.EndsWith("Count"))
                .Select(n => Regex.Replace(n, "^dtv?_|Kyw?d$", "").ToUpperInvariant());
        }

        private static Dictionary<string, string> iReadPairs(string path)
        {
            var pairs = iNewValues();
            if (!File.Exists(path))
                return pairs;
            foreach (string line in File.ReadAllLines(path).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    pairs[line.Substring(0, split)] = line.Substring(split + 1);
            }
            return pairs;
        }

        private static Dictionary<string, string> iNewValues(Dictionary<string, string> values = null)
        {
            return values == null ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, string>(values, StringComparer.OrdinalIgnoreCase);
        }

        private readonly string m_folder;
        private readonly string m_modelFile;
        private readonly string m_rowNameHeader;
        private readonly List<string> m_columns;
        private readonly List<string> m_rowNames = new List<string>();
        private readonly List<Dictionary<string, string>> m_rows = new List<Dictionary<string, string>>();
        private readonly Dictionary<string, string> m_rules = iNewValues();
        private Dictionary<string, string> m_current;
        private string m_active;
        private bool m_bChanged;
        private MemoryStream m_stream;
    }
}

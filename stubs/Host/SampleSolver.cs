// Stand-in for the CAD host's rule solver: the design table's driving columns as variables, the model's rules as the solve.
using System.Collections.Generic;
using System.Linq;
using propertiesManagerWPF.recursiverunner;

namespace Host
{
    /// <summary>
    /// Variables are the model's driving columns (ids from 1, in column order), each with the
    /// distinct values of its column. solve recomputes the driven columns whose rule names the
    /// variable, from the variables' current values.
    /// </summary>
    public class SampleSolver : IRuleSolver
    {
        public SampleSolver(SampleModel model)
        {
            m_model = model;
        }

        public bool initialize()
        {
            var table = m_model.getDesignTable();
            m_variables = new List<IVariable>();
            foreach (string column in m_model.drivingColumns)
            {
                var values = new SampleValues();
                foreach (System.Collections.Specialized.OrderedDictionary row in table.Values)
                    values.add(row[column].ToString());
                m_variables.Add(new SampleVariable(m_variables.Count + 1, column, values));
            }
            return m_variables.Count > 0;
        }

        public void clear()
        {
            m_variables = null;
        }

        public List<IVariable> getVariables()
        {
            return m_variables;
        }

        /// <summary>
        /// var is found by its id. The driven variables come back with ids after the driving ones.
        /// </summary>
        public List<IVariable> solve(IVariable var)
        {
            var solved = new List<IVariable>();
            var control = m_variables.FirstOrDefault(v => v.id() == var.id());
            if (control == null)
                return solved;
            var current = m_model.getDefaultValues();
            foreach (var v in m_variables)
                current[v.dtname()] = v.values().current();
            foreach (var rule in m_model.rules.Where(r => r.Value.Contains("{" + control.dtname() + "}")))
            {
                var value = new SampleValues();
                value.add(SampleModel.evaluate(rule.Value, current));
                solved.Add(new SampleVariable(m_variables.Count + solved.Count + 1, rule.Key, value));
            }
            return solved;
        }

        private readonly SampleModel m_model;
        private List<IVariable> m_variables;
    }

    public class SampleVariable : IVariable
    {
        public SampleVariable(long id, string column, IValues values)
        {
            m_id = id;
            m_column = column;
            m_values = values;
        }

        public long id() { return m_id; }
        public string name() { return m_column; }
        public string dtname() { return m_column; }
        public IValues values() { return m_values; }
        public void reset() { m_values.reset(); }

        private readonly long m_id;
        private readonly string m_column;
        private readonly IValues m_values;
    }

    /// <summary>
    /// A column's distinct values in table order; a value weighs as many rows as use it.
    /// </summary>
    public class SampleValues : IValues
    {
        public void add(string value)
        {
            int index = m_values.IndexOf(value);
            if (index < 0)
            {
                m_values.Add(value);
                m_weights.Add(1);
            }
            else
                m_weights[index]++;
        }

        public void reset() { m_index = 0; }
        public string current() { return m_index < m_values.Count ? m_values[m_index] : null; }
        public bool hasNext() { return m_index + 1 < m_values.Count; }
        public string next() { m_index++; return current(); }
        public int currentWeight() { return m_index < m_values.Count ? m_weights[m_index] : 0; }
        public int count() { return m_values.Count; }

        private readonly List<string> m_values = new List<string>();
        private readonly List<int> m_weights = new List<int>();
        private int m_index;
    }
}

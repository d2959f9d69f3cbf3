/*
 * Holds a list of strings with a cursor that is walked by reset, current, hasNext and next; every
 * value has weight 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace propertiesManagerWPF.recursiverunner
{
    class CDTValue : IValues
    {
        public void reset()
        {
            m_index = 0;
        }

        public string current()
        {
            if (m_index >= 0 && m_index < m_values.Count)
            {
                return m_values[m_index];
            }
            else
            {
                return null;
            }
        }

        public bool hasNext()
        {
            // Example with values "a" and "b": at index 0 this is true and next returns "b"; then
            // this is false, and a further next returns null.
            return (m_index + 1 < m_values.Count);
        }

        public string next()
        {
            ++m_index;
            return current();
        }

        public int currentWeight()
        {
            return 1;
        }

        public int count()
        {
            return m_values.Count;
        }

        public void setCurrentValue(string value)
        {
            // Writes in place at the cursor, and does nothing when the cursor is past the end.
            if (m_index < m_values.Count && m_index >= 0)
            {
                m_values[m_index] = value;
            }
        }

        public void addValue(string value)
        {
            m_values.Add(value);
        }

        public int Count
        {
            get
            {
                return m_values.Count;
            }
        }

        List<string> m_values = new List<string>();
        int m_index = 0;
    }
}

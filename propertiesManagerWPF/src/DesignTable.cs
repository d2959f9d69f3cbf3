/*
 * Holds the single shared design-table state: column names, row names, the table rows, the default
 * values and the keyword sets used to read and write $STATE cells. initialize loads the keywords
 * first, then refresh loads columns before rows, table and default values, because state
 * conversion looks up the column entries and the keyword maps. State cells are stored in the
 * column's keyword form, either long (SUPPRESSED) or short (S). getDTValue and setDTValue turn
 * them into "True"/"False" text for callers and back. Default values can be copied aside with
 * backupDefaultValues and put back with restoreDefaultValues.
 */
using CmdInterface;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

namespace propertiesManagerWPF
{
  /// <summary>
  /// One instance, created eagerly in the static field below and reached through Instance; the
  /// constructor is private.
  /// </summary>
  public class DesignTable
  {
    public OrderedDictionary Table
    {
      get { return m_table; }
    }

    public OrderedDictionary TableBackup
    {
      get { return m_tableBackup; }
    }

    public Dictionary<string, string> defaultValueMap
    {
      get { return m_defaultValueMap; }
    }

    public OrderedDictionary Columns
    {
      get { return m_columns; }
    }

    public List<string> Rows
    {
      get { return m_rows; }
    }

    public string xmlId
    {
      get { return m_xmlId; }
      set { m_xmlId = value; }
    }
    public string configId
    {
      get { return m_configId; }
      set { m_configId = value; }
    }

    public string getDTValue(string dtVariable)
    {
      // Unknown names give null, so callers can tell a missing variable from an empty value.
      string strValue = null;
      if (m_defaultValueMap.ContainsKey(dtVariable))
      {
        strValue = m_defaultValueMap[dtVariable];

        // A state value stored as a keyword becomes "True" or "False": for example "SUPPRESSED"
        // gives false and then "False", while any other text gives "True".
        if (isValidDTStateVariable(dtVariable))
        {
          strValue = iConvertInternalStateValue(convertStateValue(dtVariable, strValue));
        }
      }
      return strValue;
    }

    public void setDTValue(string dtVariable, string value, bool bProcessed)
    {
      // Valid ?
      var v = dtVariable;
      if (m_defaultValueMap.ContainsKey(v))
      {
        // Convert if necessary
        var vv = value;
        // When bProcessed is false, value is read as "True"/"False" and turned back into the
        // column's keyword. For example, "true" becomes the resolved keyword for an assembly
        // variable containing "<", and otherwise the unsuppressed keyword. Names not already in
        // the default map are ignored.
        if (!bProcessed && isValidDTStateVariable(v))
        {
          var bState = iConvertInternalStateValue(value);
          vv = convertStateValue(v, bState);
        }

        // Set value in map
        m_defaultValueMap[v] = vv;

      }
    }

    public Dictionary<string, string> getRowForWrite(int rowIndex)
    {
      // Convert the orderedDictionary table to something that can be simply passed across interface
      var tDict = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
      OrderedDictionary row = m_table[rowIndex] as OrderedDictionary;
      foreach (System.Collections.DictionaryEntry column in row)
      {
        string strKey = column.Key.ToString();
        tDict[strKey] = column.Value.ToString();
      }
      return tDict;
    }

    public bool isMultipleCase
    {
      get { return m_bMultipleCase; }
      set { m_bMultipleCase = value; }
    }


    private static DesignTable instance = new DesignTable();

    private DesignTable() { }

    public static DesignTable Instance
    {
      get
      {
        return instance;
      }
    }

    public void loadTable(OrderedDictionary designTableList) {

      // process the datatable
      iProcessData(designTableList);
      // Both fields point to the same OrderedDictionary object, so a change through Table is also
      // seen through TableBackup.
      m_table = m_tableBackup = designTableList;

    }

    public void loadColumnNames(OrderedDictionary columnMap)
    {
      // Keys are stored in full-width form, so later lookups in m_columns must use the converted
      // name; each value in columnMap is unboxed as the column's config flag.
      m_columns = new OrderedDictionary(StringComparer.CurrentCultureIgnoreCase);

      foreach (System.Collections.DictionaryEntry column in columnMap)
      {
        string strKey = column.Key.ToString();
        string convertedString = stringConvertor.convertHalfWidthToFullWidth(strKey);
        // Records the converted-to-original name pair so the half-width form can be recovered
        // later.
        stringConvertor.addConvertedStringsToMap(convertedString, strKey);
        var isConfigColumn = (bool)column.Value;
        var cp = new dtColumnProperty_c(isConfigColumn);
        m_columns.Add(convertedString, cp);
      }
    }

    public void loadRowNames(List<string> rowList)
    {
      m_rows = rowList;
    }

    public void loadDefaultValues(Dictionary<string, string> defaultValueMap)
    {
      // Default Values
      m_defaultValueMap = iProcessValues(defaultValueMap);

    }

    /// <summary>
    /// Copies the contents rather than the reference, so later setDTValue calls do not change the
    /// backup; does nothing before defaults are loaded.
    /// </summary>
    public void backupDefaultValues() {
      if (m_defaultValueMap == null) return;

      if(m_backDefaultValueMap == null) {
        m_backDefaultValueMap = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
      } else {
        m_backDefaultValueMap.Clear();
      }
      foreach (var kv in m_defaultValueMap) {
        m_backDefaultValueMap[kv.Key] = kv.Value;
      }
    }

    /// <summary>
    /// Does nothing if no backup was ever taken; otherwise it replaces the current defaults with
    /// the backed-up entries.
    /// </summary>
    public void restoreDefaultValues() {
      if(m_backDefaultValueMap == null) return;

      if(m_defaultValueMap == null) {
        m_defaultValueMap = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
      } else {
        m_defaultValueMap.Clear();
      }
      foreach (var kv in m_backDefaultValueMap) {
        m_defaultValueMap[kv.Key] = kv.Value;
      }
    }


    /// <summary>
    /// Keywords and the assembly flag must be set before refresh, since the state detection and
    /// conversion done while loading depend on both.
    /// </summary>
    public void initialize(IContentDT contentDT, bool bAssembly)
    {
      // Multiple case has to be found out separately
      m_bMultipleCase = false;

      // initialize design table
      m_configId = "RowName";
      m_xmlId = "DesignTable";

      // assembly
      m_bAssembly = bAssembly;

      // initialize keywords
      iInitializeKeywords(contentDT);

      // refresh design table
      refresh(contentDT, false);
    }

    /// <summary>
    /// With excludeData true, the current table is kept, but columns, rows and defaults are still
    /// reloaded.
    /// </summary>
    public void refresh(IContentDT contentDT, bool excludeData)
    {
      // contentDT
      loadColumnNames(contentDT.getColumnNames());

      // PRPs, rowNames
      loadRowNames(contentDT.getRowNames());

      // Design Table
      if (!excludeData)
        loadTable(contentDT.getDesignTable());

      // DT default values
      loadDefaultValues(contentDT.getDefaultValues());

    }

    /// <summary>
    /// Copies every default value into the first row, adding or overwriting cells by key; an empty
    /// table is left alone.
    /// </summary>
    public void applyDefaultValues()
    {
      // There can be only one row in DT at any given time
      if (m_table.Count > 0)
      {
        OrderedDictionary row = m_table[0] as OrderedDictionary;
        foreach (string strKey in m_defaultValueMap.Keys)
        {
          var val = m_defaultValueMap[strKey];
          row[strKey] = val;
        }
      }
    }

    // Accessors
    public bool isAssembly
    {
      get { return m_bAssembly; }
    }

    public string getKeyword(dtKeyWords_e type)
    {
      string keyWord = "";
      // TryGetValue sets keyWord to null when the type is missing, so the "" start value is not
      // kept in that case.
      m_keywordMap.TryGetValue(type, out keyWord);

      return keyWord;
    }

    public string getValueKeyword(dtValueKeyWords_e type)
    {
      string keyWord = "";
      m_valueKeywordMap.TryGetValue(type, out keyWord);

      return keyWord;
    }

    public string getShortValueKeyword(dtValueKeyWords_e type)
    {
      string keyWord = "";
      m_shortValueKeywordMap.TryGetValue(type, out keyWord);

      return keyWord;
    }

    /// <summary>
    /// These defaults are set again in initialize, so a fresh initialize always resets both ids.
    /// </summary>
    private string m_configId = "RowName";
    private string m_xmlId = "DesignTable";

    private OrderedDictionary m_table;
    private OrderedDictionary m_tableBackup;
    private OrderedDictionary m_columns;
    private List<string> m_rows;
    private Dictionary<string, string> m_defaultValueMap;
    private Dictionary<string, string> m_backDefaultValueMap;
    private Dictionary<dtKeyWords_e, string> m_keywordMap = new Dictionary<dtKeyWords_e, string>();
    private Dictionary<dtValueKeyWords_e, string> m_valueKeywordMap = new Dictionary<dtValueKeyWords_e, string>();
    private Dictionary<dtValueKeyWords_e, string> m_shortValueKeywordMap = new Dictionary<dtValueKeyWords_e, string>();
    private bool m_bMultipleCase;
    private bool m_bAssembly;

    public bool isValidDTVariable(string v, bool excludeState)
    {
      if (v == null || v.Length == 0) return false;

      if (!v.StartsWith("$", true, CultureInfo.CurrentCulture) && v.IndexOf("@") == v.LastIndexOf("@") && v.IndexOf("@") > 0)
        return true;

      if (v.StartsWith(getKeyword(dtKeyWords_e.dt_propKywd), true, System.Globalization.CultureInfo.CurrentCulture))
        return true;
      if (!excludeState && v.StartsWith(getKeyword(dtKeyWords_e.dt_stateKywd), true, System.Globalization.CultureInfo.CurrentCulture))
        return true;
      if (v.StartsWith(getKeyword(dtKeyWords_e.dt_configurationKywd), true, System.Globalization.CultureInfo.CurrentCulture))
        return true;


      if (v.StartsWith("$PRP", true, CultureInfo.CurrentCulture))
        return true;
      if (!excludeState && v.StartsWith("$STATE", true, CultureInfo.CurrentCulture))
        return true;
      if (v.StartsWith("$CONFIGURATION", true, CultureInfo.CurrentCulture))
        return true;

      return false;
    }

    public bool isValidDTStateVariable(string v)
    {
      if (v == null || v.Length == 0) return false;

      if (v.StartsWith(getKeyword(dtKeyWords_e.dt_stateKywd), true, System.Globalization.CultureInfo.CurrentCulture))
        return true;

      if (v.StartsWith("$STATE", true, CultureInfo.CurrentCulture))
        return true;

      return false;
    }

    /// <summary>
    /// Only the suppressed keyword gives false: the short form if the column uses short values,
    /// otherwise the long one. Any other text, even unknown text, gives true. A name with no column
    /// entry also gives false.
    /// </summary>
    public bool convertStateValue(string var, string strValue)
    {
      bool bValue = false;
      if (m_columns.Contains(var))
      {
        var prop = m_columns[var] as dtColumnProperty_c;
        // The first value seen for a column fixes whether it uses short or long keywords; later
        // values do not change it.
        iUpdateColumnProperty(prop, strValue);

        if (prop.isLocalLanguage)
        {
          if ((prop.isShortValue && Instance.getShortValueKeyword(dtValueKeyWords_e.dtv_suppressedKywd).ToUpper() == strValue.ToUpper()) ||
            (!prop.isShortValue && Instance.getValueKeyword(dtValueKeyWords_e.dtv_suppressedKywd).ToUpper() == strValue.ToUpper()))
            bValue = false;
          else
            bValue = true;
        }
        else
        {
          if ((prop.isShortValue && "S" == strValue.ToUpper()) ||
           (!prop.isShortValue && "SUPPRESSED" == strValue.ToUpper()))
            bValue = false;
          else
            bValue = true;
        }
      }
      return bValue;
    }
    
    /// <summary>
    /// Returns the keyword spelled in the column's short or long form; the stored keywords are
    /// upper case, so the result is too. Unknown columns give "".
    /// </summary>
    public string convertStateValue(string var, bool value)
    {
      string strValue = "";
      if (m_columns.Contains(var))
      {
        var prop = m_columns[var] as dtColumnProperty_c;

        var valueType = dtValueKeyWords_e.dtv_suppressedKywd;
        if (value)
        {
          // In an assembly, a true value for a name containing "<" is written as resolved instead
          // of unsuppressed.
          if (m_bAssembly && var.Contains("<"))
            valueType = dtValueKeyWords_e.dtv_resolvedKywd;
          else
            valueType = dtValueKeyWords_e.dtv_unsuppressedKywd;
        }
        else
          valueType = dtValueKeyWords_e.dtv_suppressedKywd;

        if (prop.isShortValue)
          strValue = getShortValueKeyword(valueType);
        else
          strValue = getValueKeyword(valueType);
      }
      return strValue;
    }

    private bool iConvertInternalStateValue(string strValue)
    {
      // $STATE varibales can have localized values. Internally everything is in true/false values, outside it is converted when read.
      //
      if (strValue.ToUpper().Equals("TRUE"))
        return true;
      return false;
    }

    private string iConvertInternalStateValue(bool bValue)
    {
      // $STATE varibales can have localized values. Internally everything is in true/false values, outside it is converted when read.
      //
      if (bValue)
        return "True";
      return "False";
    }

    private void iInitializeKeywords(IContentDT contentDT)
    {
      // initialize the type keywords
      {
        var kWords = contentDT.getDesignTableKywds();
        // Keyword i is stored under the enum value with ordinal i, so the list order must match
        // dtKeyWords_e.
        PMDebug.assert(kWords.Count == 18, "ZKT please modify dtKeyWords_e");
        for (int ki = 0; ki < kWords.Count; ki++)
        {
          var ddt = (dtKeyWords_e)ki;
          m_keywordMap[ddt] = kWords[ki];
        }
      }

      //initialize the DS value keywords.
      {
        {
          List<string> full_state_kws = new List<string> ();
          List<string> short_state_kws = new List<string> ();
          contentDT.getDesignTableValueKywds(full_state_kws, short_state_kws);
          // why do we support 9 state value keywords?
          // to set DS you can choose from: suppressed, unsuppressed, resolved ... these are obvious cases.
          // but since unsuppressed takes a lot of space, you could possibly switch off the long state values 
          // then you could also choose: S, U, R
          PMDebug.assert(full_state_kws.Count == 9, "ZKT please modify dtValueKeyWords_e");
          for (int vi = 0; vi < full_state_kws.Count; vi++)
          {
            var vt = (dtValueKeyWords_e)vi;
            // Both keyword maps are stored in upper case, which the case-insensitive comparisons
            // in convertStateValue and iUpdateColumnProperty rely on.
            m_valueKeywordMap[vt] = full_state_kws[vi].ToUpper();
            m_shortValueKeywordMap[vt] = short_state_kws[vi].ToUpper();
          }
        }
      }
    }

    /// <summary>
    /// Rewrites every state cell in each row into the column's canonical keyword form, for example
    /// "s" to "S". Changes are gathered first and applied after the inner loop, because changing an
    /// OrderedDictionary while enumerating it throws.
    /// </summary>
    private void iProcessData(OrderedDictionary tableData)
    {
      foreach (System.Collections.DictionaryEntry entry in tableData)
      {
        OrderedDictionary rowEntries = entry.Value as OrderedDictionary;
        Dictionary<string, string> process = new Dictionary<string, string>();
        foreach (System.Collections.DictionaryEntry colEntry in rowEntries)
        {
          string strKey = colEntry.Key.ToString();
          if (isValidDTStateVariable(strKey))
          {
            string strValue = colEntry.Value.ToString();
            var value = convertStateValue(strKey, strValue);
            var strValueOut = convertStateValue(strKey, value);
            if (strValueOut != strValue)
              process[strKey] = strValueOut;
          }
        }

        foreach (var upd in process)
        {
          rowEntries[upd.Key] = upd.Value;
        }
      }
    }

    /// <summary>
    /// Builds a new case-insensitive map: state values are put in canonical keyword form, and every
    /// key is converted to full-width and recorded in the converter map.
    /// </summary>
    private Dictionary<string, string> iProcessValues(Dictionary<string, string> defaultValueMap)
    {
      var tDict = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
      foreach (string strKey in defaultValueMap.Keys)
      {
        var str = defaultValueMap[strKey];

        var newStrValue = str;
        if (isValidDTStateVariable(strKey))
        {
          bool value = convertStateValue(strKey, str);
          newStrValue = convertStateValue(strKey, value);
        }
        var convertedKeyString = stringConvertor.convertHalfWidthToFullWidth(strKey);
        stringConvertor.addConvertedStringsToMap(convertedKeyString, strKey);
        tDict[convertedKeyString] = newStrValue;
      }

      return tDict;
    }

    private void iUpdateColumnProperty(dtColumnProperty_c property, string strValue)
    {

      if (property.isInitialized)
        return;

      property.isInitialized = true;

      // A value matching one of the three long keywords marks the column as long-form; anything
      // else, including an unknown value, marks it as short-form.
      if (property.isLocalLanguage)
      {
        if ((Instance.getValueKeyword(dtValueKeyWords_e.dtv_suppressedKywd).ToUpper() == strValue.ToUpper()) ||
       (Instance.getValueKeyword(dtValueKeyWords_e.dtv_unsuppressedKywd).ToUpper() == strValue.ToUpper()) ||
        (Instance.getValueKeyword(dtValueKeyWords_e.dtv_resolvedKywd).ToUpper() == strValue.ToUpper()))
        {
          property.isShortValue = false;
        }
        else
          property.isShortValue = true;
      }
      else
      {
        if ("SUPPRESSED" == strValue.ToUpper() || "UNSUPPRESSED" == strValue.ToUpper() || "RESOLVED" == strValue.ToUpper())
          property.isShortValue = false;
        else
          property.isShortValue = true;
      }
    }
  }
}

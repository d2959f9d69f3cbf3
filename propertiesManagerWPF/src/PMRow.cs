/*
 * Represents one data row whose columns are its placement children, each a PMColumn with a name
 * and a string value. It writes itself out as a rec element for 3DCC output, with one attribute
 * per column, and looks up cells by name with a fallback through stringConvertor's map. The static
 * helpers compare rows or copy columns between them. They treat column names as id-prefixed groups
 * and understand range splits, where prefix_min or prefix_max sits beside prefix_origMin,
 * prefix_origMax and prefix_inc columns.
 */
using System;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;

namespace propertiesManagerWPF
{
  public class PMRow : PMDataNode
  {
    /// <summary>
    /// Same ordered collection as placementChildList; the code indexes it by position and
    /// enumerates Values, expecting every entry to be a PMColumn.
    /// </summary>
    public OrderedDictionary columns
    {
      get { return (placementChildList); }
    }
    public PMRow(XmlElement element, PMSheet inputSheet)
    {
      xmlElement = element;
      sheet = inputSheet;
      m_id = sheet.GetNextLocalId();
    }
    /// <summary>
    /// Both constructors take a new local id from the sheet. This one also creates a Row XML
    /// element in the sheet's document and appends it under the parent's XML.
    /// </summary>
    protected PMRow(PMSheet inputSheet, PMElementNode parentNode)
    {
      sheet = inputSheet;
      xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("Row");
      parentNode.xmlElement.AppendChild(xmlElement);
      m_id = sheet.GetNextLocalId();
      placementParent = parentNode;
    }
    public static PMRow AddNewRow(PMSheet inputSheet, PMElementNode parentNode)
    {
      return AddNewRow(inputSheet, parentNode, -1);
    }
    public static PMRow AddNewRow(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
    {
      PMRow r = new PMRow(inputSheet, parentNode);
      PMElementNode.AddNewElementNode(r, inputSheet, parentNode, placementIndex);
      return r;
    }
    /// <summary>
    /// Appends a rec element and sets one attribute per column, named by get3DCCName. Boolean
    /// inversion can only apply when the app is in 3DCC mode, the parent is a PMTable and the sheet
    /// has a 3DCC page.
    /// </summary>
    public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
    {
      XmlElement el = xmlDocument.CreateElement("rec");
      parentElement.AppendChild(el);

      bool theIf = false;
      bool designTable = false;
      List<string> idList = new List<string>();
      if ((propertyManagerWPFAppData.Instance.is3DCC == true) && (this.placementParent is PMTable) && (sheet.page3DCC != null))
      {
        // Scans the 3DCC page for check boxes that have a values lookup. If any lookup names this
        // row's table, every column is treated as a check-box column; each such check box's id is
        // also collected as a column-name prefix.
        foreach (PMElementNode pme in sheet.page3DCC.placementChildList.Values)
        {
          if (pme is PMCheckBox)
          {
            PMCheckBox3DCC pmcb = (pme as PMCheckBox3DCC);
            if (pmcb.valuesLookup != null)
            {
              PMTable pmt = (sheet.GetIdElement(pmcb.valuesLookup.table) as PMTable);
              if (this.placementParent == pmt)
              {
                theIf = true;
              }
              idList.Add(pme.id);
            }
          }
        }
        // Sets the flag handed to get3DCCName for each column.
        if ((this.placementParent as PMTable).id == "DesignTable")
        {
          designTable = true;
        }
      }
      for (int ind = 0; ind < placementChildList.Count; ind++)
      {
        PMColumn lCol = placementChildList[ind] as PMColumn;
        // A column whose name starts with a collected id, compared under the current culture, is
        // also treated as a check-box column.
        bool idIf = false;
        foreach (string pid in idList)
        {
          if (lCol.name.StartsWith(pid, true, System.Globalization.CultureInfo.CurrentCulture)) //make case insensitive
          {
            idIf = true;
          }
        }
        // Check-box columns invert their text, case-sensitively: True is written as 0 and False as
        // 1. Any other value, and every column outside those cases, is written through
        // convertRangeMinValue.
        if ((theIf == true) || (idIf == true))
        {
          if (lCol.theValue.Equals("True"))
          {
            el.SetAttribute(lCol.get3DCCName(designTable), "0");
          }
          else if (lCol.theValue.Equals("False"))
          {
            el.SetAttribute(lCol.get3DCCName(designTable), "1");
          }
          else
          {
            string theVal = convertRangeMinValue(lCol);
            el.SetAttribute(lCol.get3DCCName(designTable), theVal);
          }
        }
        else
        {
          string theVal = convertRangeMinValue(lCol);
          el.SetAttribute(lCol.get3DCCName(designTable), theVal);
        }
      }

      return el;
    }

    /// <summary>
    /// Returns the column's value, except that a min column of a split range sitting exactly on a
    /// step boundary is moved up by one increment. A null column gives an empty string.
    /// </summary>
    public string convertRangeMinValue(PMColumn theColumn)
    {
      string val = "";

      if (theColumn != null)
      {
        val = theColumn.theValue;

        // Only the text after the last underscore is tested. pre drops just the three letters min
        // and keeps the underscore, so for width_min the lookups are width_origMin and width_inc.
        char[] splitter = { '_' };
        string[] splits = theColumn.name.Split(splitter);
        if (splits[splits.Length - 1] == "min")
        {
          string pre = theColumn.name.Substring(0, theColumn.name.Length - 3);

          PMColumn origMinColumn = this.getCell(pre + "origMin");
          if (origMinColumn != null)
          {
            // Text equal to origMin means an unsplit range, and the value is returned as is. The
            // same happens on any failed parse, a missing inc column, or an increment of zero or
            // less.
            if (origMinColumn.theValue != theColumn.theValue)
            {
              decimal currValue = 0;
              decimal incValue = 0;
              decimal orignMinValue = 0;

              PMColumn valueColumn = this.getCell(pre + "inc");
              if ((valueColumn != null)
                  && Decimal.TryParse(theColumn.theValue, out currValue)
                  && Decimal.TryParse(valueColumn.theValue, out incValue)
                  && Decimal.TryParse(origMinColumn.theValue, out orignMinValue))
              {
                // Example: origMin 10, min 14 and inc 2 give offset 4 and quotient 2, a whole
                // number, so 16 is returned; min 15 gives 2.5 and stays 15.
                decimal offVal = currValue - orignMinValue;
                if (incValue > 0)
                {
                  decimal c = decimal.Divide(offVal, incValue);
                  decimal e = decimal.Floor(c);
                  if (c == e)
                  {
                    val = Convert.ToString(currValue + incValue);
                  }
                }
              }
            }
          }
        }
      }

      return (val);
    }

    /// <summary>
    /// First column whose name matches exactly, ordinal and case-sensitive; null if there is none.
    /// </summary>
    private PMColumn iGetCell(string colName)
    {
      foreach (PMColumn c in columns.Values)
      {
        if (c.name.Equals(colName))
        {
          return c;
        }
      }

      return null;
    }
    /// <summary>
    /// Tries the name as given, then the name that stringConvertor's map yields for it.
    /// </summary>
    public PMColumn getCell(string colName)
    {
      PMColumn retVal = iGetCell(colName);
      if (retVal == null)
      {
        string lcName = "";
        stringConvertor.tryGetValueInMap(colName, ref lcName);
        retVal = iGetCell(lcName);
      }

      return retVal;
    }

    /// <summary>
    /// Exact match only, without the map fallback getCell uses. It returns null both when the
    /// column is absent and when its value is null.
    /// </summary>
    public string getCellValue(string colName)
    {
      foreach (PMColumn c in columns.Values)
      {
        if (c.name.Equals(colName))
        {
          return c.theValue;
        }
      }
      return null;
    }

    /// <summary>
    /// True at the first column with a null or empty value; a row with no columns yields false.
    /// </summary>
    public static bool hasBlanks(PMRow theRow)
    {
      for (int ind = 0; ind < theRow.columns.Count; ind++)
      {
        PMColumn c = theRow.columns[ind] as PMColumn;
        if ((c.theValue == null)
            || (c.theValue.Equals("")))
        {
          return true;
        }
      }

      return false;
    }
    /// <summary>
    /// An empty parentId excludes no columns.
    /// </summary>
    public static bool equalRows(PMRow firstRow, PMRow secondRow, string localId, bool ignoreSplits)
    {
      return (equalRows(firstRow, secondRow, localId, "", ignoreSplits));
    }
    /// <summary>
    /// Compares two rows, ignoring columns whose names start with localId or parentId; a null or
    /// empty prefix excludes nothing. Each remaining column must exist in the other row with the
    /// same value, except for _inc columns and, when ignoreSplits is set, range-split columns.
    /// </summary>
    public static bool equalRows(PMRow firstRow, PMRow secondRow, string localId, string parentId, bool ignoreSplits )
    {
      for (int ind = 0; ind < firstRow.columns.Count; ind++)
      {
        PMColumn f = firstRow.columns[ind] as PMColumn;

        if (
           (((localId == null) || (localId == "")) || (f.name.Length < localId.Length) || (!f.name.Substring(0, localId.Length).Equals(localId)))
           &&
           (((parentId == null) || (parentId == "")) || (f.name.Length < parentId.Length) || (!f.name.Substring(0, parentId.Length).Equals(parentId)))
          )
        {
          // The lookup uses getCell, so a name reachable through the map counts as present. A
          // column missing from the second row makes the rows unequal, unless ignoreSplits is set
          // and the column is an _origMin or _origMax column.
          PMColumn s = secondRow.getCell(f.name);
          if (s == null)
          {
            if (
                 (ignoreSplits == false) ||
                 (f.name.Length < 8) ||
                 (
                   (!f.name.Substring(f.name.Length - 8, 8).Equals("_origMin")) &&
                   (!f.name.Substring(f.name.Length - 8, 8).Equals("_origMax"))
                 )
               )
            {
              return false;
            }
          }
          else if (
                   //don't validate if it's an inc col, don't want to cause extra 3DCC processing of property change
                   ((f.name.Length >= 4) && (f.name.Substring(f.name.Length - 4, 4).Equals("_inc")))
                  )
            {
            }
          else
          {
            // Values are compared only against columns of the second row with exactly the same
            // name. A column found only through the map has no such partner, so it never counts as
            // different.
            for (int indJ = 0; indJ < secondRow.columns.Count; indJ++)
            {
              PMColumn s2 = secondRow.columns[indJ] as PMColumn;

              if (f.name.Equals(s2.name) && !f.theValue.Equals(s2.theValue))
              {
                // With ignoreSplits, a differing _min or _max value can still count as equal, and
                // each continue moves on to the next column of the second row without returning.
                // Example: the first row has w_min 12 and w_origMin 10, the second has w_min 10;
                // the second's value equals the first's origMin, so it passes.
                if (ignoreSplits == true)
                {
                  if (f.name.Length >= 4)
                  {
                    if (f.name.Substring(f.name.Length - 4, 4).Equals("_min") || f.name.Substring(f.name.Length - 4, 4).Equals("_max"))
                    {
                      //f = min, or f = max, s = origMin or s=origMax, check min max and origmin origmax
                      string preFix = f.name.Substring(0, f.name.Length - 4);

                      // The presence of prefix_origMin alone picks the branch, for _max columns
                      // too. If both rows have it, the difference is accepted outright. If only
                      // one row has it, the other row's value must equal that row's _origMin or
                      // _origMax, whichever matches the suffix.
                      PMColumn fOrigMinColumn = firstRow.getCell(preFix + "_origMin");
                      PMColumn s2OrigMinColumn = secondRow.getCell(preFix + "_origMin");

                      if ((fOrigMinColumn != null) && (s2OrigMinColumn != null))
                      {
                        //not currently handling the case when origMin or origMax are present in one row and not in the other,
                        //custom code will handle that, keeping these cases out of these functions to avoid wrong assumptions
                        continue;
                      }
                      else if (fOrigMinColumn != null)
                      {
                        string s2OrigName = "";
                        if (f.name.Substring(f.name.Length - 4, 4).Equals("_min"))
                        {
                          s2OrigName = preFix + "_origMin";
                        }
                        else
                        {
                          s2OrigName = preFix + "_origMax";
                        }

                        if (firstRow.getCell(s2OrigName) != null)
                        {
                          if (s2.theValue.Equals(firstRow.getCellValue(s2OrigName)))
                          {
                            continue;
                          }
                        }
                      }
                      else if (s2OrigMinColumn != null)
                      {
                        string fOrigName = "";
                        if (f.name.Substring(f.name.Length - 4, 4).Equals("_min"))
                        {
                          fOrigName = preFix + "_origMin";
                        }
                        else
                        {
                          fOrigName = preFix + "_origMax";
                        }

                        if (secondRow.getCell(fOrigName) != null)
                        {
                          if (secondRow.getCellValue(fOrigName).Equals(f.theValue))
                          {
                            continue;
                          }
                        }
                      }
                    }
                  }
                }

                return false;
              }
            }
          }
        }
      }

      // A second pass catches columns that exist only in the second row, using the same prefix
      // exclusions and the same split tolerance.
      for (int ind = 0; ind < secondRow.columns.Count; ind++)
      {
        PMColumn s = secondRow.columns[ind] as PMColumn;

        if (
           (((localId == null) || (localId == "")) || (s.name.Length < localId.Length) || (!s.name.Substring(0, localId.Length).Equals(localId)))
           &&
           (((parentId == null) || (parentId == "")) || (s.name.Length < parentId.Length) || (!s.name.Substring(0, parentId.Length).Equals(parentId)))
          )
        {
          PMColumn f = firstRow.getCell(s.name);
          if (f == null)
          {
            if (
                 (ignoreSplits == false) ||
                 (s.name.Length < 8) ||
                 (
                   (!s.name.Substring(s.name.Length - 8, 8).Equals("_origMin")) &&
                   (!s.name.Substring(s.name.Length - 8, 8).Equals("_origMax"))
                 )
               )
            {
              return false;
            }
          }
        }
      }

      return true;
    }
    /// <summary>
    /// Compares only columns whose names start with the id of some element in parentList, the
    /// reverse of the prefix rule above; a null or empty list makes the rows unequal. This loop
    /// does not flag columns present in just one row, since they find no same-named partner.
    /// </summary>
    public static bool equalRows(PMRow firstRow, PMRow secondRow, OrderedDictionary parentList, bool ignoreSplits)
    {
      if (parentList == null || parentList.Count == 0) { return false; }
      for (int ind = 0; ind < firstRow.columns.Count; ind++)
      {
        PMColumn f = firstRow.columns[ind] as PMColumn;

        bool isParentColumn = false;
        for (int ind2 = 0; ind2 < parentList.Count; ind2++)
        {
          PMVisibleElement parentElement = (parentList[ind2] as PMVisibleElement);
          string lId = parentElement.id;
          if (lId != null && lId != "")
          {
            if ((f.name.Length >= lId.Length) && (f.name.Substring(0, lId.Length).Equals(lId)))
            {
              isParentColumn = true;
              break;
            }
          }
        }

        if (isParentColumn)
        {
          if ((f.name.Length >= 4) && (f.name.Substring(f.name.Length - 4, 4).Equals("_inc")))
          {
          }
          else
          {
            for (int indJ = 0; indJ < secondRow.columns.Count; indJ++)
            {
              PMColumn s = secondRow.columns[indJ] as PMColumn;

              if (f.name.Equals(s.name) && !f.theValue.Equals(s.theValue))
              {
                if (ignoreSplits == true)
                {
                  if (f.name.Length >= 4)
                  {
                    if (f.name.Substring(f.name.Length - 4, 4).Equals("_min") || f.name.Substring(f.name.Length - 4, 4).Equals("_max"))
                    {
                      //f = min, or f = max, s = origMin or s=origMax, check min max and origmin origmax
                      string preFix = f.name.Substring(0, f.name.Length - 4);

                      PMColumn fOrigMinColumn = firstRow.getCell(preFix + "_origMin");
                      PMColumn s2OrigMinColumn = secondRow.getCell(preFix + "_origMin");

                      if ((fOrigMinColumn != null) && (s2OrigMinColumn != null))
                      {
                        //not currently handling the case when origMin or origMax are present in one row and not in the other,
                        //custom code will handle that, keeping these cases out of these functions to avoid wrong assumptions
                        continue;
                      }
                      else if (fOrigMinColumn != null)
                      {
                        string s2OrigName = "";
                        if (f.name.Substring(f.name.Length - 4, 4).Equals("_min"))
                        {
                          s2OrigName = preFix + "_origMin";
                        }
                        else
                        {
                          s2OrigName = preFix + "_origMax";
                        }

                        if (firstRow.getCell(s2OrigName) != null)
                        {
                          if (s.theValue.Equals(firstRow.getCellValue(s2OrigName)))
                          {
                            continue;
                          }
                        }
                      }
                      else if (s2OrigMinColumn != null)
                      {
                        string fOrigName = "";
                        if (f.name.Substring(f.name.Length - 4, 4).Equals("_min"))
                        {
                          fOrigName = preFix + "_origMin";
                        }
                        else
                        {
                          fOrigName = preFix + "_origMax";
                        }

                        if (secondRow.getCell(fOrigName) != null)
                        {
                          if (secondRow.getCellValue(fOrigName).Equals(f.theValue))
                          {
                            continue;
                          }
                        }
                      }
                    }
                  }
                }

                return false;
              }
            }
          }
        }
      }

      // Every parent id must prefix at least one column in each row; otherwise the rows are
      // unequal, even when no compared value differed.
      for (int ind = 0; ind < parentList.Count; ind++)
      {
        string id = (parentList[ind] as PMVisibleElement).id;

        bool hasParentColumn = false;
        for (int ind2 = 0; ind2 < firstRow.columns.Count; ind2++)
        {
          PMColumn f = firstRow.columns[ind2] as PMColumn;

          if ((f.name.Length >= id.Length) && (f.name.Substring(0, id.Length).Equals(id)))
          {
            hasParentColumn = true;
            break;
          }
        }
        if (hasParentColumn == false) { return (false); }

        hasParentColumn = false;
        for (int ind2 = 0; ind2 < secondRow.columns.Count; ind2++)
        {
          PMColumn s = secondRow.columns[ind2] as PMColumn;

          if ((s.name.Length >= id.Length) && (s.name.Substring(0, id.Length).Equals(id)))
          {
            hasParentColumn = true;
            break;
          }
        }
        if (hasParentColumn == false) { return (false); }
      }

      return true;
    }
    /// <summary>
    /// Appends copies of the old row's columns whose names start with controlId, compared ordinally
    /// and case-sensitively; names newRow already has are not checked.
    /// </summary>
    public static void copyRowById( PMRow oldRow, PMRow newRow, string controlId, PMSheet theSheet )
    {
      for ( int ind = 0; ind < oldRow.columns.Count; ind++ )
      {
        PMColumn c = oldRow.columns[ind] as PMColumn;
        if ( (c.name.Length >= controlId.Length) && (c.name.Substring(0, controlId.Length).Equals(controlId)) )
        {
          PMColumn newCol = PMColumn.AddNewColumn( theSheet, newRow );
          newCol.name = c.name;
          newCol.theValue = c.theValue;
        }
      }
    }
    /// <summary>
    /// Copies only the columns newRow lacks, judged by getCell, so a name that the map resolves to
    /// an existing column is not copied.
    /// </summary>
    public static void copyUniqueColumns( PMRow oldRow, PMRow newRow, PMSheet theSheet)
    {
      for (int ind = 0; ind < oldRow.columns.Count; ind++) //need to make sure and add new columns
      {
        PMColumn c = oldRow.columns[ind] as PMColumn;
        if ( newRow.getCell(c.name) == null )
        {
          PMColumn newCol = PMColumn.AddNewColumn(theSheet, newRow);
          newCol.name = c.name;
          newCol.theValue = c.theValue;
        }
      }
    }
    /// <summary>
    /// Copies the columns whose exact names are not in namedColumns.
    /// </summary>
    public static void copyUnnamedColumns(PMRow oldRow, PMRow newrow, PMSheet theSheet, List<string> namedColumns)
    {
      for (int ind = 0; ind < oldRow.columns.Count; ind++)
      {
        PMColumn c = oldRow.columns[ind] as PMColumn;
        if (namedColumns.Contains(c.name) == false)
        {
          PMColumn newCol = PMColumn.AddNewColumn(theSheet, newrow);
          newCol.name = c.name;
          newCol.theValue = c.theValue;
        }
      }
    }
    /// <summary>
    /// Appends a copy of every column in order and returns how many were added; newRow's existing
    /// columns are kept.
    /// </summary>
    public static int copyRow(PMRow oldRow, PMRow newRow)
    {
      int numCopied = 0;
      for (int ind = 0; ind < oldRow.placementChildList.Count; ind++)
      {
        PMColumn oldCol = oldRow.placementChildList[ind] as PMColumn;
        PMColumn newCol = PMColumn.AddNewColumn(newRow.sheet, newRow);
        newCol.name = oldCol.name;
        newCol.theValue = oldCol.theValue;
        numCopied++;
      }

      return (numCopied);
    }
    /// <summary>
    /// Copies columns into newRow while undoing range splits, and returns the number copied.
    /// Columns prefixed by currentControlId are skipped when that id is non-empty.
    /// </summary>
    public static int copyRowConvert(PMRow oldRow, PMRow newRow, string currentControlId)
    {
      int numCopied = 0;
      for (int ind = 0; ind < oldRow.placementChildList.Count; ind++)
      {
        PMColumn oldCol = oldRow.placementChildList[ind] as PMColumn;

        if ( !((currentControlId != null) && (currentControlId != "") && (oldCol.name.Length >= currentControlId.Length) && (oldCol.name.Substring(0, currentControlId.Length).Equals(currentControlId))) )
        {
          // A _min or _max column is skipped when its prefix has a non-null _origMin value,
          // because the orig columns are renamed below to take its place; the _max case also
          // checks _origMin.
          if (
               (oldCol.name.Length < 4) ||
               (
                 (!oldCol.name.Substring(oldCol.name.Length - 4, 4).Equals("_min") &&
                  !oldCol.name.Substring(oldCol.name.Length - 4, 4).Equals("_max")) ||
                 (oldRow.getCellValue(
                     oldCol.name.Substring(0, oldCol.name.Length - 4) + "_origMin") == null)
               )
             )
          {
            PMColumn newCol = PMColumn.AddNewColumn(newRow.sheet, newRow);
            // Example: a_min 14 and a_origMin 10 in the old row become a single a_min 10 in the
            // new row, while a_inc is copied unchanged.
            if ((oldCol.name.Length >= 8) && (oldCol.name.Substring(oldCol.name.Length - 8, 8).Equals("_origMin")))
            {
              newCol.name = oldCol.name.Substring(0, oldCol.name.Length - 8) + "_min";
            }
            else if ((oldCol.name.Length >= 8) && (oldCol.name.Substring(oldCol.name.Length - 8, 8).Equals("_origMax")))
            {
              newCol.name = oldCol.name.Substring(0, oldCol.name.Length - 8) + "_max";
            }
            else
            {
              newCol.name = oldCol.name;
            }
            newCol.theValue = oldCol.theValue;
            numCopied++;
          }
        }
      }

      return (numCopied);
    }
  }
}

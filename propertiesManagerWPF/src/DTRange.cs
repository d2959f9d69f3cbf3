using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace propertiesManagerWPF
{
    /// <summary>
    /// A design-table range that fills one value column of a range combo: one column of one sheet
    /// over a span of rows, written "sheet!ColumnFromRow:ColumnToRow" (for example "1!B3:B9"; the
    /// sheet index, column and rows count from 1, column A is 1). Typed text may leave out the sheet
    /// (sheet 1) or the end cell, and may use lower case, blanks and '$'.
    /// The excelRange attribute holds the ranges of the value columns in order, separated by ';'.
    /// </summary>
    public class DTRange : INotifyPropertyChanged
    {
        private const char attributeSeparator = ';';
        private static readonly Regex s_rangeFormat = new Regex(@"^(?:(\d+)!)?([A-Z]+)(\d+)(?::([A-Z]+)(\d+))?$");

        private string m_range;

        public event PropertyChangedEventHandler PropertyChanged;

        public string theRange
        {
            get { return m_range; }
            set
            {
                m_range = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("theRange"));
                }
            }
        }

        public static string normalizeDTRangeText(string text)
        {
            int sheetIndex, fromRow, fromColumn, maxRowIndex;
            if (!parseDTRange(text, out sheetIndex, out fromRow, out fromColumn, out maxRowIndex))
            {
                return text;
            }
            return iFormat(sheetIndex, fromColumn, fromRow, maxRowIndex);
        }

        public static bool checkDTRangeFormat(string text)
        {
            int sheetIndex, fromRow, fromColumn, maxRowIndex;
            return parseDTRange(text, out sheetIndex, out fromRow, out fromColumn, out maxRowIndex);
        }

        /// <summary>
        /// False for text that is no single-column range with rows from top to bottom.
        /// </summary>
        public static bool parseDTRange(string range, out int sheetIndex, out int fromRow, out int fromColumn, out int maxRowIndex)
        {
            sheetIndex = fromRow = fromColumn = maxRowIndex = 0;
            if (range == null)
            {
                return false;
            }
            Match match = s_rangeFormat.Match(range.Replace("$", "").Replace(" ", "").ToUpperInvariant());
            if (!match.Success)
            {
                return false;
            }
            int toRow;
            if (!int.TryParse(match.Groups[1].Success ? match.Groups[1].Value : "1", out sheetIndex)
                || !int.TryParse(match.Groups[3].Value, out fromRow)
                || !int.TryParse(match.Groups[5].Success ? match.Groups[5].Value : match.Groups[3].Value, out toRow))
            {
                return false;
            }
            fromColumn = iColumnIndex(match.Groups[2].Value);
            maxRowIndex = toRow;
            bool oneColumn = !match.Groups[4].Success || match.Groups[4].Value == match.Groups[2].Value;
            return oneColumn && sheetIndex > 0 && fromRow > 0 && fromRow <= toRow && fromColumn > 0;
        }

        /// <summary>
        /// The excelRange attribute: the ranges in order, each after inserting newrowcount rows at
        /// row newrowoffset; the ranges in memory are left as they are.
        /// </summary>
        public static string prepareDTRangeAttribute(List<DTRange> ranges, int newrowoffset, int newrowcount)
        {
            List<string> texts = new List<string>();
            foreach (DTRange aRange in ranges)
            {
                texts.Add(iInsertRows(aRange.theRange, newrowoffset, newrowcount));
            }
            return string.Join(attributeSeparator.ToString(), texts);
        }

        /// <summary>
        /// Fills ranges with one range per entry of the attribute (none for an empty attribute),
        /// empty entries included so the ranges stay at their columns; false when an entry is
        /// malformed.
        /// </summary>
        public static bool parseDTRangeAttribute(List<DTRange> ranges, string rangeAttribute)
        {
            bool bValid = true;
            ranges.Clear();
            if (string.IsNullOrEmpty(rangeAttribute))
            {
                return true;
            }
            foreach (string text in rangeAttribute.Split(attributeSeparator))
            {
                DTRange aRange = new DTRange();
                aRange.theRange = text;
                ranges.Add(aRange);
                bValid &= text.Length == 0 || checkDTRangeFormat(text);
            }
            return bValid;
        }

        /// <summary>
        /// Rewrites the range for newrowcount rows inserted at row newrowoffset: a range at or below
        /// the insertion moves down, a range across it grows.
        /// </summary>
        public void convertToRawRange(int newrowoffset, int newrowcount)
        {
            theRange = iInsertRows(theRange, newrowoffset, newrowcount);
        }

        /// <summary>
        /// Like convertToRawRange; returns whether the range changed and throws FormatException
        /// for a malformed range. An empty range stays empty.
        /// </summary>
        public bool validateRawRange(int newrowoffset, int newrowcount)
        {
            if (string.IsNullOrEmpty(theRange))
            {
                return false;
            }
            if (!checkDTRangeFormat(theRange))
            {
                throw new FormatException("invalid design table range: " + theRange);
            }
            string newRange = iInsertRows(theRange, newrowoffset, newrowcount);
            if (newRange == theRange)
            {
                return false;
            }
            theRange = newRange;
            return true;
        }

        private static string iInsertRows(string range, int newrowoffset, int newrowcount)
        {
            int sheetIndex, fromRow, fromColumn, maxRowIndex;
            if (!parseDTRange(range, out sheetIndex, out fromRow, out fromColumn, out maxRowIndex))
            {
                return range ?? "";
            }
            if (newrowoffset <= fromRow)
            {
                fromRow += newrowcount;
            }
            if (newrowoffset <= maxRowIndex)
            {
                maxRowIndex += newrowcount;
            }
            return iFormat(sheetIndex, fromColumn, fromRow, maxRowIndex);
        }

        private static string iFormat(int sheetIndex, int column, int fromRow, int toRow)
        {
            string columnName = "";
            for (int rest = column; rest > 0; rest = (rest - 1) / 26)
            {
                columnName = (char)('A' + (rest - 1) % 26) + columnName;
            }
            return sheetIndex + "!" + columnName + fromRow + ":" + columnName + toRow;
        }

        private static int iColumnIndex(string columnName)
        {
            int column = 0;
            foreach (char letter in columnName)
            {
                column = column * 26 + (letter - 'A' + 1);
            }
            return column;
        }
    }
}

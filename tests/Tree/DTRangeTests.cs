/*
 * Tests DTRange, which checks, normalizes and parses design-table range text of the form
 * sheet!cell:cell, and which moves ranges down when rows are inserted. The cases trace how the
 * sheet defaults, how the column letters map to a number, how a list of ranges becomes one
 * attribute string and back, and which rows move for a given insertion.
 */
using System;
using System.Collections.Generic;
using propertiesManagerWPF;
using Xunit;

namespace propertiesManager.Tests.Tree
{
    public class DTRangeTests
    {
        [Theory]
        [InlineData("b3 : $B$9", "1!B3:B9")]
        [InlineData("2!c4", "2!C4:C4")]
        public void TypedRangeIsCheckedAndNormalized(string typed, string normalized)
        {
            Assert.True(DTRange.checkDTRangeFormat(typed));
            Assert.Equal(normalized, DTRange.normalizeDTRangeText(typed));
        }

        [Theory]
        [InlineData("B9:B3")]
        [InlineData("B3:C9")]
        [InlineData("0!B3")]
        [InlineData("Sheet B")]
        [InlineData("")]
        public void MalformedRangeIsRejectedAndLeftAsTyped(string typed)
        {
            Assert.False(DTRange.checkDTRangeFormat(typed));
            Assert.Equal(typed, DTRange.normalizeDTRangeText(typed));
        }

        [Fact]
        public void ParseGivesTheCellsTheGeneratorReads()
        {
            int sheetIndex, fromRow, fromColumn, maxRowIndex;
            // AB is column 26 + 2 = 28. A range over two columns (AB to AC) does not parse.
            Assert.True(DTRange.parseDTRange("2!AB3:AB9", out sheetIndex, out fromRow, out fromColumn, out maxRowIndex));
            Assert.Equal(new[] { 2, 3, 28, 9 }, new[] { sheetIndex, fromRow, fromColumn, maxRowIndex });
            Assert.False(DTRange.parseDTRange("AB3:AC9", out sheetIndex, out fromRow, out fromColumn, out maxRowIndex));
        }

        [Fact]
        public void AttributeIsPreparedWithInsertedRowsAndParsedBack()
        {
            List<DTRange> ranges = Ranges("1!B3:B9", "", "2!C10:C12");
            // Inserting 2 rows at row 5 moves every row number from 5 on: 3 stays, 9 becomes 11,
            // and 10..12 becomes 12..14. Ranges are joined with ';' and empty ones are kept. The
            // input list itself is not changed.
            string attribute = DTRange.prepareDTRangeAttribute(ranges, 5, 2);
            Assert.Equal("1!B3:B11;;2!C12:C14", attribute);
            Assert.Equal("1!B3:B9", ranges[0].theRange);

            List<DTRange> loaded = new List<DTRange>();
            // Parsing clears the list before filling it. An empty list round-trips to an empty
            // list. A bad entry makes the result false but is still added as typed.
            Assert.True(DTRange.parseDTRangeAttribute(loaded, attribute));
            Assert.Equal(new[] { "1!B3:B11", "", "2!C12:C14" }, loaded.ConvertAll(r => r.theRange));

            Assert.True(DTRange.parseDTRangeAttribute(loaded, DTRange.prepareDTRangeAttribute(new List<DTRange>(), 5, 2)));
            Assert.Empty(loaded);

            Assert.False(DTRange.parseDTRangeAttribute(loaded, "1!B3:B9;junk"));
            Assert.Equal(new[] { "1!B3:B9", "junk" }, loaded.ConvertAll(r => r.theRange));
        }

        [Fact]
        public void RawRangeFollowsInsertedRows()
        {
            DTRange range = Ranges("1!B3:B9")[0];
            // The insertion at row 10 lies below 3..9, so the call returns false and the range is
            // left alone. At row 3 both ends move by 2. convertToRawRange at row 6 then moves only
            // the end, 11 to 12.
            Assert.False(range.validateRawRange(10, 2));
            Assert.True(range.validateRawRange(3, 2));
            Assert.Equal("1!B5:B11", range.theRange);
            range.convertToRawRange(6, 1);
            Assert.Equal("1!B5:B12", range.theRange);

            // An empty range returns false, while a malformed one throws instead.
            Assert.False(Ranges("")[0].validateRawRange(1, 1));
            Assert.Throws<FormatException>(() => Ranges("B9:B3")[0].validateRawRange(1, 1));
        }

        private static List<DTRange> Ranges(params string[] texts)
        {
            List<DTRange> ranges = new List<DTRange>();
            foreach (string text in texts)
                ranges.Add(new DTRange { theRange = text });
            return ranges;
        }
    }
}

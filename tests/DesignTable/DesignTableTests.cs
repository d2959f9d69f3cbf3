using System;
using System.IO;
using System.Linq;
using Host;
using propertiesManagerWPF;
using Xunit;

namespace propertiesManager.Tests.DesignTableTests
{
    /// <summary>
    /// DesignTable.Instance over the host stand-in's sample model, joined as the add-in joins them.
    /// The singleton is shared: tests that use it join this collection and re-initialize it.
    /// </summary>
    [Collection("DesignTable.Instance")]
    public class DesignTableTests
    {
        /// <summary>
        /// Builds the model from the sample folder under AppContext.BaseDirectory and binds the
        /// shared singleton to it, so the test that calls it runs against that model.
        /// </summary>
        private static SampleModel iOpenSample()
        {
            var model = new SampleModel(Path.Combine(AppContext.BaseDirectory, "sample"));
            DesignTable.Instance.initialize(model, false);
            return model;
        }

        [Fact]
        public void InitializeAndRefreshLoadTheHostsTable()
        {
            var model = iOpenSample();
            var dt = DesignTable.Instance;

            // Columns come in the host's order: the driving variables, then the state column, then
            // the keyword columns. Rows and Table are both keyed by configuration name, and the
            // current Length of 100 is the Small row's value.
            Assert.Equal(new[] { "Length@Sketch1", "Width@Sketch1", "$STATE@Hole1", "$PARTNUMBER", "$COMMENT" }, dt.Columns.Keys.Cast<string>());
            Assert.Equal(new[] { "Small", "Medium", "Large" }, dt.Rows);
            Assert.Equal(new[] { "Small", "Medium", "Large" }, dt.Table.Keys.Cast<string>());
            Assert.Equal("100", dt.getDTValue("Length@Sketch1"));
            Assert.Equal("$PARTNUMBER", dt.getKeyword(dtKeyWords_e.dt_partnumberKywd));
            Assert.Equal("$STATE", dt.getKeyword(dtKeyWords_e.dt_stateKywd));
            Assert.Equal("SUPPRESSED", dt.getValueKeyword(dtValueKeyWords_e.dtv_suppressedKywd));
            // getValueKeyword gives the full word, such as SUPPRESSED, and getShortValueKeyword
            // gives the one-letter form, such as U.
            Assert.Equal("U", dt.getShortValueKeyword(dtValueKeyWords_e.dtv_unsuppressedKywd));

            // The runner's round trip: the values go to the model, refresh reads the driven ones back.
            dt.setDTValue("Length@Sketch1", "150", true);
            // The model recomputes the part number from the written values: Length 150, Width 40
            // and hole state U give BR-150-40-U, which refresh copies back into the table.
            Assert.True(model.writeRow(dt.defaultValueMap, -1, true, false));
            dt.refresh(model, true);
            Assert.Equal("BR-150-40-U", dt.getDTValue("$PARTNUMBER"));
        }

        [Fact]
        public void VariablesAndStateWords()
        {
            iOpenSample();
            var dt = DesignTable.Instance;

            // With true, the state column is refused while false accepts it; Height is not a
            // column and is refused.
            Assert.True(dt.isValidDTVariable("Width@Sketch1", false));
            Assert.True(dt.isValidDTVariable("$STATE@Hole1", false));
            Assert.False(dt.isValidDTVariable("$STATE@Hole1", true));
            Assert.False(dt.isValidDTVariable("Height", false));

            // The sample's state column uses the short words.
            Assert.False(dt.convertStateValue("$STATE@Hole1", "s"));
            Assert.True(dt.convertStateValue("$STATE@Hole1", "U"));
            Assert.Equal("S", dt.convertStateValue("$STATE@Hole1", false));
            Assert.Equal("U", dt.convertStateValue("$STATE@Hole1", true));
            Assert.Equal("", dt.convertStateValue("Height", true));
        }

        [Fact]
        public void ValuesAndRows()
        {
            iOpenSample();
            var dt = DesignTable.Instance;

            // setDTValue keeps the text as given, such as "False", while defaultValueMap holds the
            // state converted to the sample's short word S. A name that is not a column is not
            // stored, so reading it back gives null.
            dt.setDTValue("Width@Sketch1", "60", false);
            Assert.Equal("60", dt.getDTValue("Width@Sketch1"));
            dt.setDTValue("$STATE@Hole1", "False", false);
            Assert.Equal("False", dt.getDTValue("$STATE@Hole1"));
            Assert.Equal("S", dt.defaultValueMap["$STATE@Hole1"]);
            dt.setDTValue("Height", "1", false);
            Assert.Null(dt.getDTValue("Height"));

            // Index 2 selects the Large row (200, 60, S). The lookup with "length@sketch1"
            // succeeds although the column is named Length@Sketch1.
            var row = dt.getRowForWrite(2);
            Assert.Equal("200", row["length@sketch1"]);
            Assert.Equal("S", row["$STATE@Hole1"]);
            Assert.Equal("BR-200-60-S", row["$PARTNUMBER"]);
        }
    }
}

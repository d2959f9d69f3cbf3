// Stand-in for the CAD host add-in's design-table coupler interface (assembly CmdInterface).
// The host implements it over the model's design table; see stubs/Host for the stand-in host.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CmdInterface
{
    public interface IContentDT
    {
        /// <summary>Column name to a boxed bool: the column is written in the host's own keywords (dtColumnProperty_c.isLocalLanguage).</summary>
        OrderedDictionary getColumnNames();
        List<string> getRowNames();
        /// <summary>Row name to an OrderedDictionary of column name to cell value.</summary>
        OrderedDictionary getDesignTable();
        Dictionary<string, string> getDefaultValues();
        /// <summary>The type keywords in dtKeyWords_e order.</summary>
        List<string> getDesignTableKywds();
        /// <summary>Fills the full and the short state keywords in dtValueKeyWords_e order.</summary>
        void getDesignTableValueKywds(List<string> fullKeywords, List<string> shortKeywords);
        OrderedDictionary getRange(int sheetIndex, int fromRow, int fromColumn, int maxRowIndex);
        /// <summary>Writes a row of values (rowIndex -1: the default values) into the model.</summary>
        bool writeRow(Dictionary<string, string> values, long rowIndex, bool bWriteAll, bool bUpdateModel);
        void clearChangedFlag();
    }
}

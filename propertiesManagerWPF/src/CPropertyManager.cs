/*
 * Declares the enumerations shared by the properties manager, most with explicit numeric values,
 * and an interface for reading design-table rows and columns and writing one row back. The two
 * design-table keyword enumerations number their members from zero and end with a count member.
 * CVariableManager passes dtKeyWords_e members to the design table's getKeyword to find the
 * part-number and configuration keywords.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.ComponentModel;
using System.Xml.XPath;
using System.Windows.Media.Animation;
using CmdInterface;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Values in different enumerations overlap: eCommandType.cmd3DCCBuilder and fileType.Assembly
    /// are both 20, so a bare integer does not tell which enumeration it belongs to.
    /// </summary>
    public enum eCommandType 
    {
         cmdPropertiesManager = 10,
         cmd3DCCBuilder = 20,
         cmdPropMgrUpdate = 21
    }

    public enum fileType
    {
         Part = 10,
         Assembly = 20,
         notSupported = 21
    }

    public enum PMJoin
    {
        intersect=100,
        union=101,
        none=102
    }

    public enum PMOperation
    {
        EQ=90,
        GTE=91,
        LTE=92,
        GT = 93,
        LT =94,
        NE=95,
        IN=96,
        EX=97
    }

    public enum PMSelectionColor
    {
        none = 40,
        first = 41,
        second=42,
        third=43,
        forth=44
    }

    public enum PMPosition
    {
        left = 80,
        center = 81,
        right = 82
    }

    public enum PMOrientation
    {
        vertical = 20,
        horizontal = 21
    }

    public enum PMRowCount
    {
        one = 50,
        many = 51

    }

    /// <summary>
    /// Levels zero to eight run from 10 to 18 in step, so a level's depth is its value minus 10,
    /// and undefined sits just past them at 19.
    /// </summary>
    public enum PMIndentLevel 
    {
        zero = 10,
        one = 11,
        two = 12,
        three = 13,
        four = 14,
        five = 15,
        six = 16,
        seven=17,
        eight=18,
        undefined=19

    }

    public enum PMBackgroundColor
    {
        theDefault = 70,
        yellow = 71,
        red = 72,
        green = 73
    }

    public enum PMCheckedState
    {
        isChecked = 60,
        isUnchecked = 61
    }

    public enum PMNumberType
    {
        integer = 30,
        doubleReal = 31
    }

    /// <summary>
    /// Only Designer is given a value, so SW and CC follow as 1 and 2.
    /// </summary>
    public enum PreviewPaneType
    {
        Designer = 0,
        SW,
        CC
    }


    /// <summary>
    /// Members count up from zero, so dt_KeyWordsCount comes out at 18, the number of keywords
    /// before it; a new keyword added in the middle shifts every later value.
    /// </summary>
    public enum dtKeyWords_e
    {
        dt_partnumberKywd = 0,
        dt_commentKywd,
        dt_neverExpandInBomKywd,
        dt_stateKywd,
        dt_configurationKywd,
        dt_showKywd,
        dt_propKywd,
        dt_userNotesKywd,
        dt_configColor,
        dt_parentConfigKywd,
        dt_tolKywd,
        dt_configMassKywd,
        dt_configCOGKywd,
        dt_displayStateKywd,
        dt_descriptionKywd,
        dt_holeSizeKyd,
        dt_fixedKywd,
        dt_profileSizeKywd,
        dt_KeyWordsCount
    }






    /// <summary>
    /// Same layout as dtKeyWords_e: nine value keywords numbered 0 to 8, so dtv_ValueKeyWordsCount
    /// is 9.
    /// </summary>
    public enum dtValueKeyWords_e
    {
        dtv_yesKywd = 0,
        dtv_noKywd,
        dtv_suppressedKywd,
        dtv_unsuppressedKywd,
        dtv_lightweightKywd,
        dtv_resolvedKywd,
        dtv_configKywd,
        dtv_docKywd,
        dtv_parentKywd,
        dtv_ValueKeyWordsCount
    }


    public interface PropertyManagerWPFInterface
    {
        List<string> getDesignTableRows();
        List<string> getDesignTableColumns();

        void setDesginTableRow(List<string> row, int rowNum);
    }
}

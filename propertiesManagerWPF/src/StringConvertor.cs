/*
 * Provides static string helpers: a process-wide map from sanitized converted strings to sanitized
 * originals, and conversion of half-width katakana runs to full width while other characters pass
 * through. Both map keys and values have every character other than word characters and hyphens
 * removed before storing, so lookups must use the sanitized form.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace propertiesManagerWPF
{
    public class stringConvertor
    {
        /// <summary>
        /// Bounds of the half-width katakana block, U+FF65 to U+FF9F, inclusive.
        /// </summary>
        private const int KATAKANA_RANGE_MIN = 0xFF65;
        private const int KATAKANA_RANGE_MAX = 0xFF9F;

        public stringConvertor() { }
        public static void addConvertedStringsToMap(string convertedStr, string originalStr)
        {
            string processedConvertedStr = Regex.Replace(convertedStr, @"[^\w\-]+", "");
            string processedOriginalStr = Regex.Replace(originalStr, @"[^\w\-]+", "");

            ConvertedStrMapToOriginalStr[processedConvertedStr] = processedOriginalStr;
        }

        public static bool tryGetValueInMap(string strIn,ref string strOut)
        {
            return ConvertedStrMapToOriginalStr.TryGetValue(strIn, out strOut);
        }

        private static string iConvertHalfWidthToFullWidth(string halfWidthString)
        {
            return "" + Microsoft.VisualBasic.Strings.StrConv(halfWidthString, Microsoft.VisualBasic.VbStrConv.Wide, 1041);
        }
        
        /// <summary>
        /// Buffers each run of half-width katakana and converts the run as one block, copying other
        /// characters unchanged and flushing a trailing run at the end; "AｶﾞB" gives "A", the
        /// converted "ｶﾞ", then "B".
        /// </summary>
        public static string convertHalfWidthToFullWidth(string strIn)
        {
            string strOut = "";
            string halfWidthString = "";
            string aStr = strIn;
            for (int i = 0; i < aStr.Length; i++)
            {
                char c = aStr[i];
                int ucode = (int)c;
                if (ucode >= KATAKANA_RANGE_MIN && ucode <= KATAKANA_RANGE_MAX)
                {
                    halfWidthString += c.ToString();
                }
                else
                {
                    if (halfWidthString.Length > 0)
                    {
                        strOut += iConvertHalfWidthToFullWidth(halfWidthString);
                        halfWidthString = "";
                    }
                    strOut += c.ToString();
                }
            }

            if (halfWidthString.Length > 0)
            {
                strOut += iConvertHalfWidthToFullWidth(halfWidthString);
                halfWidthString = "";
            }
            return strOut;
        }
        /// <summary>
        /// Shared by all callers; a later entry with the same sanitized key overwrites the earlier
        /// one.
        /// </summary>
        private static Dictionary<string, string> ConvertedStrMapToOriginalStr = new Dictionary<string,string>();
    }
}

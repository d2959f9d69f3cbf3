/*
 * A validation rule that accepts a value only when it is a non-empty string naming a folder that
 * exists. Strings with an extension are rejected before the disk is checked, so "C:\out.txt"
 * fails, and so does a folder named "data.v2". Any exception from parsing the path also gives
 * failure. The failure text comes from a static field that the dialog replaces with a localized
 * message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.IO;

namespace propertiesManagerWPF.recursiverunner
{
    public class ValidateDestinationPath : ValidationRule
    {
        /// <summary>
        /// Ensure the destination folder is a valid folder
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                string strValue = value as string;

                if (null == strValue || strValue.Length == 0 ||
                    !string.IsNullOrEmpty(Path.GetExtension(strValue)))
                    return new ValidationResult(false, ValidateDestinationPath.m_msg_invalid_directory);


                DirectoryInfo dir = new DirectoryInfo(strValue);
                if (null == dir || false == dir.Exists)
                    return new ValidationResult(false, ValidateDestinationPath.m_msg_invalid_directory);

                return new ValidationResult(true, null);
            }
            catch (Exception)
            {
                return new ValidationResult(false, ValidateDestinationPath.m_msg_invalid_directory);
            }
        }

        /// <summary>
        /// Static and read at validation time, so assigning it changes the message for every
        /// instance, existing or new.
        /// </summary>
        public static string m_msg_invalid_directory = "Invalid destination directory";
    }
}

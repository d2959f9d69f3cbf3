/*
 * Provides two UI helpers: _CountListElement pairs a numeric count with its display label and
 * offers shared instances for 10, 50, 100 and 500. ValidateLogPath is a WPF ValidationRule for a
 * log file path. It accepts a string only if its directory exists, its file name is not empty, its
 * extension matches CRecursiveXMLProcessor.logFileExtension ignoring case, and its typed directory
 * text equals FileInfo's DirectoryName.
 */
using System;
using System.IO;
using System.Windows.Controls;




namespace propertiesManagerWPF.recursiverunner
{
    public class _CountListElement
    {
        public _CountListElement(long count, string name)
        {
            m_count = count;
            m_name = name;
        }
        public string name { get { return m_name; } }
        public long count { get { return m_count; } }
        public static _CountListElement COUNTELEMENT_10 = new _CountListElement(10, "10");
        public static _CountListElement COUNTELEMENT_50 = new _CountListElement(50, "50");
        public static _CountListElement COUNTELEMENT_100 = new _CountListElement(100, "100");
        public static _CountListElement COUNTELEMENT_500 = new _CountListElement(500, "500");
        private long m_count = 0;
        private string m_name = "";
    }

    public class ValidateLogPath : ValidationRule
    {
        public static string m_msg_invalid_directory = "Invalid file directory";
        public static string m_msg_invalid_filename = "Invalid file name";
        public static string m_msg_invalid_extension = "The file extension must be .log";

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Checks run in order, and the first failure returns its message. Any exception thrown
            // by FileInfo or the string handling is reported as an invalid directory.
            try
            {
                string fullFile = value as string;
                if (fullFile == null || fullFile.Length == 0)
                    return new ValidationResult(false, m_msg_invalid_directory);
                FileInfo fi = new FileInfo(fullFile);
                if (fi.Directory == null || !fi.Directory.Exists)
                    return new ValidationResult(false, m_msg_invalid_directory);
                if (fi.Name == null || fi.Name.Length == 0)
                    return new ValidationResult(false, m_msg_invalid_filename);
                if (fi.Extension == null || !fi.Extension.Equals(CRecursiveXMLProcessor.logFileExtension, StringComparison.CurrentCultureIgnoreCase ))
                    return new ValidationResult(false, m_msg_invalid_extension);

                // The path is the text before the file name, e.g. "C:\logs\run.log" gives
                // "C:\logs\". The trailing separator is dropped to give "C:\logs", matching
                // DirectoryName. It is kept when DirectoryName itself ends in a separator, as for
                // a root like "C:\".
                string path = fullFile.Substring(0, fullFile.Length - fi.Name.Length);
                if( (path[path.Length-1] == Path.AltDirectorySeparatorChar || path[path.Length - 1] == Path.DirectorySeparatorChar)
                    && (fi.DirectoryName[fi.DirectoryName.Length - 1] != Path.AltDirectorySeparatorChar && fi.DirectoryName[fi.DirectoryName.Length - 1] != Path.DirectorySeparatorChar)
                    && path.Length > 0 ) path = path.Substring(0, path.Length - 1);
                // The exact comparison rejects relative input, e.g. "logs\run.log" gives "logs",
                // while DirectoryName is a full path.
                if(path.Equals( fi.DirectoryName ) )
                    return new ValidationResult(true, null);

                return new ValidationResult(false, m_msg_invalid_directory);
            }
            catch (Exception)
            {
                return new ValidationResult(false, m_msg_invalid_directory);
            }

        }
    }
}

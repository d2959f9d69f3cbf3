using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using UiBase;
using System.Windows;

namespace propertiesManagerWPF
{
    /// <summary> Class created to parse through templates for context menus (stuff like loading DT variables, loading preference rules, loading templates, ect)</summary>
    class TemplateFile
    {
        protected UserInterface_c p_ui;
        public String validationErrors = null;
        public bool isValid = true;

        String path = "";
        public TemplateFile(UserInterface_c parentUi)
        {
            p_ui = parentUi;
        }

        public String getPath()
        {
            return path;
        }
        public void setPath(String newPath)
        {
            path = newPath;
        }

        /// <summary>
        /// Returns an empty document when the file is empty, fails DTD validation, or raises any
        /// exception, because exceptions are swallowed.
        /// </summary>
        public XmlDocument readTemplate(String docPath)
        {
            path = docPath;
            XmlDocument dt = new XmlDocument();
            // External resources are not resolved while loading.
            dt.XmlResolver = null;

            try
            {
                // FileShare.ReadWrite lets the template open even while another process has it
                // open for writing.
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                if (fs.Length > 0)
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Parse;
                    settings.XmlResolver = null;
                    settings.ValidationType = ValidationType.DTD;
                    settings.ValidationEventHandler += templateValidationEventHandler;

                    // Validation uses a separate reader on the path, so the stream is still at its
                    // start when Load reads it.
                    XmlReader reader = XmlReader.Create(path, settings);

                    // This line of code validates the template
                    while (reader.Read()) { };
                    reader.Close();
                    if (isValid)
                    {
                        dt.Load(fs);
                    }
                    else
                    {
                        PMDebug.messageBox("XML is not valid:\n " + validationErrors);
                    }

                }
                else
                {
                    MessageBox.Show(p_ui.FindSwResource("templateFileError").ToString());
                }
                fs.Close();
            }
            catch (System.Exception)
            {
            }
            return dt;
        }

        // This event handler takes the validation errors, combines them into one string, then reports the 
        // error only when the whole template has finished validating. 
        public void templateValidationEventHandler(Object sender, ValidationEventArgs args)
        {
            // Errors are appended with their exception text and shown together once validation
            // finishes.
            isValid = false;
            validationErrors = validationErrors + args.Message + "\n " + args.Exception + "\n ";
        }


    }
}

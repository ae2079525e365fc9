/*
 * Keeps the program's preferences in an XML file named after the executable and placed beside it,
 * using the copy embedded in resources when no file exists. Each setting is read lazily from the
 * Value attribute of an element under the Config node and cached in a nullable field. Setters
 * update both the cache and the in-memory XML, and nothing reaches disk until Save is called. The
 * static constructor reads every setting once, so a file with missing elements is replaced by the
 * embedded defaults before any caller uses it.
 */
using System;
using System.Xml;
using System.IO;
using System.Globalization;

namespace FFXII_IZJS_Editor
{
    internal static class Config
    {
        static Config()
        {
            // Any exception from a getter, such as a missing element causing a null reference,
            // sends control to the repair branch. Settings cached before the failure keep their
            // values there, because each getter reads the XML only while its field is null.
            try
            {
                  // Test the XML
                  m_lastOpenedProcess = LastOpenedProcess;
                  m_gilAddress        = GilAddress;
                  m_gotoNextEditor    = GotoNextEditor;
                  m_expandNodesOnClick = ExpandNodesOnClick;
            }
            catch
            {
                // Repair the XML
                RepairConfig();

                 // Retest the XML
                 m_lastOpenedProcess = LastOpenedProcess;
                 m_gilAddress        = GilAddress;
                 m_gotoNextEditor    = GotoNextEditor;
                 m_expandNodesOnClick = ExpandNodesOnClick;
            }
        }

        //****************************************************
        // Checked variables
        static string   m_configPath;
        /// <summary>
        /// The cached Config element; its OwnerDocument is the document that Save writes.
        /// </summary>
        static XmlNode  m_xmlConfig;

        static string   m_lastOpenedProcess;
        /// <summary>
        /// Null means the value has not been read from the XML yet.
        /// </summary>
        static int?     m_gilAddress;
        static bool?    m_gotoNextEditor;
        static bool?    m_expandNodesOnClick;

        //****************************************************
        // Config paths
        static string ConfigPath
        {
            get
            {
                // Get the config path
                if (string.IsNullOrEmpty(m_configPath))
                {
                    string executablePath = System.Windows.Forms.Application.ExecutablePath;
                    m_configPath = Path.GetDirectoryName(executablePath);
                    // For example, an executable at C:\Tools\Editor.exe gives C:\Tools\Editor.xml.
                    m_configPath = Path.Combine(m_configPath, Path.GetFileNameWithoutExtension(executablePath) + ".xml");
                }
                return m_configPath;
            }
        }
        //****************************************************
        // XML parsing
        static XmlNode ConfigXml
        {
            get
            {
                // Load XmlDocument
                if (m_xmlConfig == null)
                {
                    XmlDocument xDocument = new XmlDocument();
                    // When there is no saved file, the embedded default XML is used; it reaches
                    // ConfigPath only when Save runs.
                    if (File.Exists(ConfigPath))
                        xDocument.Load(ConfigPath);
                    else
                    {
                        MemoryStream ms = new MemoryStream(Properties.Resources.XML_Config);
                        xDocument.Load(ms);
                        ms.Close();
                    }
                    // //Config selects the first Config element anywhere in the document.
                    m_xmlConfig = xDocument.DocumentElement.SelectSingleNode("//Config");
                }
                return m_xmlConfig;
            }
        }
        // Repair XML
        static void RepairConfig()
        {
            // Load the memory load of the resource file
            MemoryStream mstream = new MemoryStream(Properties.Resources.XML_Config);
            // A new document is loaded, dropping whatever was read from the file; the file itself
            // is not read again, since it may be the bad XML that failed.
            XmlDocument xDocument = new XmlDocument();
            xDocument.Load(mstream);
            mstream.Close();
            m_xmlConfig = xDocument.DocumentElement.SelectSingleNode("//Config");
        }
        //****************************************************
        // Config variables
        public static string LastOpenedProcess
        {
            get
            {
                if (m_lastOpenedProcess == null)
                    m_lastOpenedProcess = ConfigXml["LastOpenedProcess"].Attributes["Value"].InnerText;
                return m_lastOpenedProcess;
            }
            set
            {
                m_lastOpenedProcess = value;
                ConfigXml["LastOpenedProcess"].Attributes["Value"].InnerText = m_lastOpenedProcess;
            }
        }
        public static int GilAddress
        {
            get
            {
                if (m_gilAddress == null)
                {
                    int gilAddress;
                    // The value is stored as bare hex digits; text with a 0x prefix or other
                    // non-hex characters fails to parse and gives 0.
                    if (int.TryParse(ConfigXml["GilAddress"].Attributes["Value"].InnerText, NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out gilAddress))
                        m_gilAddress = gilAddress;
                    else
                        m_gilAddress = 0;
                }
                return m_gilAddress.Value;
            }
            set
            {
                m_gilAddress = value;
                // It is written back as eight hex digits, the same form the getter parses.
                ConfigXml["GilAddress"].Attributes["Value"].InnerText = m_gilAddress.Value.ToString("X8");
            }
        }
        public static bool GotoNextEditor
        {
            get
            {
                if (m_gotoNextEditor == null)
                {
                    string value = ConfigXml["GotoNextEditor"].Attributes["Value"].InnerText;
                    // Only "1", or "true" in any letter case, counts as true; every other value is
                    // false.
                    m_gotoNextEditor = (value == "1" || value.Equals("true", StringComparison.CurrentCultureIgnoreCase));
                }
                return m_gotoNextEditor.Value;
            }
            set
            {
                m_gotoNextEditor = value;
                // bool.ToString gives "True" or "False", which is lowered here to "true" or
                // "false"; the getter reads both back.
                ConfigXml["GotoNextEditor"].Attributes["Value"].InnerText = m_gotoNextEditor.ToString().ToLower();
            }
        }
        public static bool ExpandNodesOnClick
        {
            get
            {
                if (m_expandNodesOnClick == null)
                {
                    string value = ConfigXml["ExpandNodesOnClick"].Attributes["Value"].InnerText;
                    m_expandNodesOnClick = (value == "1" || value.Equals("true", StringComparison.CurrentCultureIgnoreCase));
                }
                return m_expandNodesOnClick.Value;
            }
            set
            {
                m_expandNodesOnClick = value;
                ConfigXml["ExpandNodesOnClick"].Attributes["Value"].InnerText = m_expandNodesOnClick.ToString().ToLower();
            }
        }

        //****************************************************
        // Save the config file
        public static void Save()
        {
            // Save the xml file
            ConfigXml.OwnerDocument.Save(ConfigPath);
        }
    }
}

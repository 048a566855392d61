/*
 * Reports whether a one-shot wake-up flag is set in an XML file stored beside the executable, and
 * consumes it. The file path comes from the running assembly's location. A WakeupNow element found
 * anywhere in the document whose text is "True" makes the call clear the document and return true.
 * A missing file, a missing element or any other text returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;

namespace SpoonAlarm
{
    public class XMLWakupTest
    {
        public const string APP_XML_WAKEUP_FILE = "SpWakeup.xml";
        public const string TAG_XML_WAKEUP_ROOT = "SpWakeupRoot";
        public const string TAG_XML_WAKEUP_NOW = "WakeupNow";

        public const string EXE_NAME = "SpoonAlarm.exe";
        public const string TAG_TRUE = "True";

        public static bool IsWakeUpRequired()
        {

            string xmlFileNameCodeBase = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
            int index = xmlFileNameCodeBase.LastIndexOf(EXE_NAME);
            // Cuts the path at the last occurrence of the executable name and appends the XML file
            // name.
            string xmlFileName = xmlFileNameCodeBase.Remove(index, xmlFileNameCodeBase.Length - index) + "\\" + APP_XML_WAKEUP_FILE;
            
            XmlDocument xmlDoc = new XmlDocument();

            if (File.Exists(xmlFileName))
            {
                xmlDoc.Load(xmlFileName);

            }
            else
            {

                return false;
            }
            XmlNode node = xmlDoc.SelectSingleNode("//" + TAG_XML_WAKEUP_NOW);

            if (node == null)
            {

                return false;


            }


            // Exact, case-sensitive match, so "true" or " True" count as not set.
            if (node.InnerText.Equals(TAG_TRUE))
            {
                // Removes every child and attribute of the root before saving, so the next call
                // finds no element and returns false.
                xmlDoc.DocumentElement.RemoveAll();
                xmlDoc.Save(xmlFileName);
                return true;
            }

            return false;



        }




    }
}

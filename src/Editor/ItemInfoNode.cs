/*
 * One entry of a picker list: an ID, as the Character stores it, and the name a picker cell shows.
 * Load reads the entries of one of the XML resources that list gambit conditions and actions, each
 * an Item element under the root with ID and Name attributes.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;

namespace FFXII_IZJS_Editor.Editor
{
    internal class ItemInfoNode
    {
        public ItemInfoNode(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; private set; }
        public string Name { get; private set; }

        public static List<ItemInfoNode> Load(byte[] xml)
        {
            MemoryStream xmlStream = new MemoryStream(xml);
            XPathDocument xmlDoc = new XPathDocument(xmlStream);
            xmlStream.Close();

            List<ItemInfoNode> nodes = new List<ItemInfoNode>();
            XPathNodeIterator xmlNodeIt = xmlDoc.CreateNavigator().Select("*/Item");
            while (xmlNodeIt.MoveNext())
            {
                nodes.Add(new ItemInfoNode(xmlNodeIt.Current.SelectSingleNode("@ID").ValueAsInt,
                                           xmlNodeIt.Current.SelectSingleNode("@Name").Value));
            }
            return nodes;
        }

        /// <summary>
        /// Null when no node has the ID, as for a cleared slot (ushort.MaxValue), which then shows
        /// empty.
        /// </summary>
        public static ItemInfoNode FindByID(List<ItemInfoNode> nodes, int id)
        {
            return nodes.Find(node => node.ID == id);
        }
    }
}

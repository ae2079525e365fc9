/*
 * Loads the character table once, from an XML document embedded as a resource, into a static list
 * of CharacterInfo records, and offers lookup by ID. The static constructor runs before the first
 * use of the class and turns each Characters/Item node into one record, so the list follows
 * document order.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Collections.Generic;

namespace FFXII_IZJS_Editor.Editor
{
    class CharacterInfo
    {
        private static List<CharacterInfo> m_listCharInfo;

        static CharacterInfo()
        {
            MemoryStream mStream = new MemoryStream(Properties.Resources.XML_Characters);
            XPathDocument doc = new XPathDocument(mStream);
            mStream.Close();

            XPathNavigator docNav = doc.CreateNavigator();
            XPathNodeIterator charNodeIter = docNav.Select("Characters/Item");
            m_listCharInfo = new List<CharacterInfo>(charNodeIter.Count);

            while (charNodeIter.MoveNext())
            {
                CharacterInfo charInfo = new CharacterInfo();

                // These attributes are read with no null check, so an Item missing any of them
                // throws inside the static constructor, which surfaces as a
                // TypeInitializationException on first use of the class.
                charInfo.ID = (CharacterID)charNodeIter.Current.SelectSingleNode("@ID").ValueAsInt;
                charInfo.Name = charNodeIter.Current.SelectSingleNode("@Name").Value;
                charInfo.IsGuest = charNodeIter.Current.SelectSingleNode("@IsGuest").ValueAsBoolean;
                charInfo.UsesLicenses = charNodeIter.Current.SelectSingleNode("@UsesLicenses").ValueAsBoolean;

                XPathNavigator equipNav = charNodeIter.Current.SelectSingleNode("@DefaultEquipmentIDs");
                if (equipNav != null)
                {
                    // DefaultEquipmentIDs is the one optional attribute: without it the array
                    // stays null. When present, empty pieces are dropped and the first five
                    // numbers kept, e.g. "1;2;;3;4;5;6" gives 1,2,3,4,5, while fewer than five
                    // pieces throws.
                    string[] strArrId = equipNav.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    charInfo.DefaultEquipmentIDs = new ushort[5];
                    for (int i = 0; i < 5; i++)
                        charInfo.DefaultEquipmentIDs[i] = ushort.Parse(strArrId[i]);
                }

                charInfo.DefaultGambitBits = (ushort)charNodeIter.Current.SelectSingleNode("@DefaultGambitBits").ValueAsInt;
                charInfo.DefaultGambitData = Convert.FromBase64String(charNodeIter.Current.SelectSingleNode("@DefaultGambitData").Value);

                m_listCharInfo.Add(charInfo);
            }
        }

        public static List<CharacterInfo> CharacterInfoList
        {
            get { return m_listCharInfo; }
        }

        /// <summary>
        /// Linear scan returning the first record whose ID matches, or null when none does.
        /// </summary>
        public static CharacterInfo GetCharacterByID(CharacterID characterID)
        {
            foreach (CharacterInfo charInfo in CharacterInfoList)
            {
                if (charInfo.ID == characterID)
                    return charInfo;
            }

            return null;
        }

        // All properties
        public CharacterID ID { get; set; }
        public string Name { get; set; }
        public bool IsGuest { get; set; }
        public bool UsesLicenses { get; set; }
        public ushort[] DefaultEquipmentIDs { get; set; }
        public ushort DefaultGambitBits { get; set; }
        public Byte[] DefaultGambitData { get; set; }
    }
}

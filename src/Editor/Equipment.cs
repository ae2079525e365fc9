/*
 * Builds the equipment catalogues once, from the embedded XML_Equipment resource, sorting each
 * item into a list by its Class and Group names. Every list except the four ammunition lists
 * starts with one shared empty entry, and Weapons starts with an extra entry added before the XML
 * items. Each weapon holds a reference to the shield or ammunition list it pairs with, so choosing
 * a weapon gives the matching off-hand choices. The work runs in the static constructor, so the
 * lists are ready on first access and a load failure surfaces as a TypeInitializationException.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.IO;

namespace FFXII_IZJS_Editor.Editor
{
    static class Equipment
    {
        static List<EquipmentInfo> m_eqpWeapons;
        static List<EquipmentInfo> m_eqpShields;
        static List<EquipmentInfo> m_eqpArrows;
        static List<EquipmentInfo> m_eqpShot;
        static List<EquipmentInfo> m_eqpBolts;
        static List<EquipmentInfo> m_eqpBombs;
        static List<EquipmentInfo> m_eqpDefOffHand;
        static List<EquipmentInfo> m_eqpHelms;
        static List<EquipmentInfo> m_eqpArmor;
        static List<EquipmentInfo> m_eqpAccessories;

        static Equipment()
        {
            m_eqpWeapons = new List<EquipmentInfo>();
            m_eqpShields = new List<EquipmentInfo>();
            m_eqpArrows = new List<EquipmentInfo>();
            m_eqpShot = new List<EquipmentInfo>();
            m_eqpBolts = new List<EquipmentInfo>();
            m_eqpBombs = new List<EquipmentInfo>();
            m_eqpDefOffHand = new List<EquipmentInfo>();
            m_eqpHelms = new List<EquipmentInfo>();
            m_eqpArmor = new List<EquipmentInfo>();
            m_eqpAccessories = new List<EquipmentInfo>();

            // Added before the XML load, so this entry is always first in Weapons; it pairs with
            // the shield list.
            m_eqpWeapons.Add(new EquipmentInfo(0x1000, "空手", EquipmentSlot.武器, m_eqpShields));
            // One object is shared by five lists, so a change to it shows in all of them; the
            // arrow, bolt, shot and bomb lists get no empty entry.
            EquipmentInfo noneInfo = new EquipmentInfo(0xffff, " -", EquipmentSlot.None, null);
            m_eqpShields.Add(noneInfo);
            m_eqpDefOffHand.Add(noneInfo);
            m_eqpHelms.Add(noneInfo);
            m_eqpArmor.Add(noneInfo);
            m_eqpAccessories.Add(noneInfo);

            // Must run after every list exists, because it only appends to them.
            LoadFromXml();
        }

        private static void LoadFromXml()
        {
            MemoryStream xmlStream = new MemoryStream(Properties.Resources.XML_Equipment);
            XPathDocument xd = new XPathDocument(xmlStream);
            // XPathDocument reads the whole stream in its constructor, so the stream can be closed
            // before any query.
            xmlStream.Close();

            // Each Item is visited once in document order; grandNav holds the Name of its Group
            // and parentNav the Name of the enclosing Class.
            XPathNodeIterator childIterator = xd.CreateNavigator().Select("Equipment/Class/Group/Item");
            while(childIterator.MoveNext())
            {
                XPathNavigator parentNav;
                XPathNavigator grandNav = childIterator.Current.SelectSingleNode("../@Name");
                parentNav = childIterator.Current.SelectSingleNode("../../@Name");
                EquipmentInfo eInfo = new EquipmentInfo();
                // A missing ID or Name attribute makes SelectSingleNode return null and the access
                // throw, and a non-numeric ID makes ValueAsInt throw; either ends the whole load.
                eInfo.ID = childIterator.Current.SelectSingleNode("@ID").ValueAsInt;
                eInfo.Name = childIterator.Current.SelectSingleNode("@Name").Value;
                if (parentNav.Value == "Weapon")
                {
                    eInfo.Slot = EquipmentSlot.武器;
                    // Weapon groups not matched here leave OffHandEquipment null, so the getter
                    // yields DefaultOffHand. Lists are shared by reference, so a weapon read
                    // before its ammunition still sees every ammunition item once loading ends.
                    if ((grandNav.Value == "Swords") || (grandNav.Value == "Axes") ||
                        (grandNav.Value == "Hammers") || (grandNav.Value == "Daggers") ||
                        (grandNav.Value == "Maces") || (grandNav.Value == "Measures"))
                    {
                        eInfo.OffHandEquipment = m_eqpShields;
                    }
                    else if (grandNav.Value == "Bows")
                    {
                        eInfo.OffHandEquipment = m_eqpArrows;
                    }
                    else if (grandNav.Value == "Crossbows")
                    {
                        eInfo.OffHandEquipment = m_eqpBolts;
                    }
                    else if (grandNav.Value == "Guns")
                    {
                        eInfo.OffHandEquipment = m_eqpShot;
                    }
                    else if (grandNav.Value == "Hand-bombs")
                    {
                        eInfo.OffHandEquipment = m_eqpBombs;
                    }

                    // This ID always gets the shield list, overriding whatever its group assigned
                    // above.
                    if (eInfo.ID == 0x109A)
                    {
                        eInfo.OffHandEquipment = m_eqpShields;
                    }

                    m_eqpWeapons.Add(eInfo);
                }
                else if (parentNav.Value == "Ammunition")
                {
                    // Ammunition in a group not named below is dropped, as are Armor items outside
                    // the listed groups and items of any other Class.
                    eInfo.Slot = EquipmentSlot.Off_hand;
                    if (grandNav.Value == "Arrows")
                    {
                        m_eqpArrows.Add(eInfo);
                    }
                    else if (grandNav.Value == "Bolts")
                    {
                        m_eqpBolts.Add(eInfo);
                    }
                    else if (grandNav.Value == "Shot")
                    {
                        m_eqpShot.Add(eInfo);
                    }
                    else if (grandNav.Value == "Bombs")
                    {
                        m_eqpBombs.Add(eInfo);
                    }
                }
                else if (parentNav.Value == "Armor")
                {
                    if (grandNav.Value == "Shields")
                    {
                        eInfo.Slot = EquipmentSlot.Off_hand;
                        m_eqpShields.Add(eInfo);
                    }
                    else if ((grandNav.Value == "Light Helms") || (grandNav.Value == "Mystic Helms") ||
                             (grandNav.Value == "Heavy Helms"))
                    {
                        eInfo.Slot = EquipmentSlot.Helm;
                        m_eqpHelms.Add(eInfo);
                    }
                    else if ((grandNav.Value == "Light Armor") || (grandNav.Value == "Mystic Armor") ||
                             (grandNav.Value == "Heavy Armor"))
                    {
                        eInfo.Slot = EquipmentSlot.防;
                        m_eqpArmor.Add(eInfo);
                    }
                }
                else if (parentNav.Value == "Accessory")
                {
                    eInfo.Slot = EquipmentSlot.Accessory;
                    m_eqpAccessories.Add(eInfo);
                }
            }
        }

        /// <summary>
        /// The getters return the live lists, not copies, so a caller that modifies one changes the
        /// catalogue for every user; shield and ammunition lists have no getter and are reached
        /// only through a weapon's OffHandEquipment.
        /// </summary>
        public static List<EquipmentInfo> Weapons
        {
            get
            {
                return m_eqpWeapons;
            }
        }

        public static List<EquipmentInfo> DefaultOffHand
        {
            get
            {
                return m_eqpDefOffHand;
            }
        }

        public static List<EquipmentInfo> Helms
        {
            get
            {
                return m_eqpHelms;
            }
        }

        public static List<EquipmentInfo> Armor
        {
            get
            {
                return m_eqpArmor;
            }
        }

        public static List<EquipmentInfo> Accessories
        {
            get
            {
                return m_eqpAccessories;
            }
        }
    }
}

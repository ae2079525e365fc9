/*
 * Describes one equipment entry by ID, display name and slot, plus the list of items that may be
 * chosen for the off hand beside it.
 */
using System.Collections.Generic;

namespace FFXII_IZJS_Editor.Editor
{
    internal class EquipmentInfo
    {
        private List<EquipmentInfo> m_offHandType;

        public EquipmentInfo() { }

        public EquipmentInfo(int nID, string name, EquipmentSlot slot, List<EquipmentInfo> offHandEquipment) {
            ID   = nID;
            Name = name;
            Slot = slot;
            m_offHandType = offHandEquipment;
        }

        public int ID {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        public EquipmentSlot Slot {
            get;
            set;
        }

        /// <summary>
        /// A null list falls back to Equipment.DefaultOffHand, which holds only the shared empty
        /// entry, so this getter never returns null.
        /// </summary>
        public List<EquipmentInfo> OffHandEquipment
        {
            get
            {
                if (m_offHandType == null)
                {
                    return Equipment.DefaultOffHand;
                }
                return m_offHandType;
            }
            set
            {
                m_offHandType = value;
            }
        }
    }
}

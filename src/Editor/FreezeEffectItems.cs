/*
 * Holds the permanent status effects chosen for freezing as a map from effect index to the on/off
 * value to hold, plus a master switch. When the switch is on, UpdateEffects stamps each held value
 * into the caller's BitArray in place.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// 仅保存需要冻结的状态效果
    /// </summary>
    internal class FreezeEffectItems {
        /// <summary>
        /// A key present means frozen; its value is the state to hold.
        /// </summary>
        private Dictionary<Int32, Boolean> m_itemsToFreeze;

        public FreezeEffectItems() {
            this.FreezingEnabled = false;
            m_itemsToFreeze = new Dictionary<Int32, Boolean>();
        }

        public Boolean this[Int32 effectIndex] {
            get {
                Boolean result = false;
                // Returns false for an index that is not frozen, so a result of false cannot tell
                // "frozen off" from "not frozen". IsEffectFreezed tells them apart.
                m_itemsToFreeze.TryGetValue(effectIndex, out result);
                return result;
            }
        }

        /// <summary>
        /// 检查状态效果是否被冻结
        /// </summary>
        public Boolean IsEffectFreezed(Int32 effectIndex) {
            return m_itemsToFreeze.ContainsKey(effectIndex);
        }

        /// <summary>
        /// 冻结指定状态效果
        /// </summary>
        /// <param name="effectIndex">待冻结状态效果的ID</param>
        /// <param name="value">true:开启状态  false:关闭状态</param>
        public void Freeze(Int32 effectIndex, Boolean value) {
            // Adds the index or overwrites its held value, so calling it again only changes the
            // value.
            if (!m_itemsToFreeze.ContainsKey(effectIndex))
                m_itemsToFreeze.Add(effectIndex, value);
            else
                m_itemsToFreeze[effectIndex] = value;
        }

        /// <summary>
        /// 解冻状态效果
        /// </summary>
        public Boolean Unfreeze(Int32 effectIndex) {
            // Returns false when the index was not frozen.
            return m_itemsToFreeze.Remove(effectIndex);
        }
        /// <summary>
        /// 开关冻结功能
        /// </summary>
        public Boolean FreezingEnabled { get; set; }

        public void UpdateEffects(BitArray targetEffects)
        {
            // Does nothing while disabled or empty. Each key must be below targetEffects.Length,
            // or the write throws. For example, {5: true} sets bit 5, which is mask 0x20 of byte 0
            // when the array was built from bytes.
            if(!FreezingEnabled || (m_itemsToFreeze.Count < 1)) return;
            foreach(KeyValuePair<Int32, Boolean> pair in m_itemsToFreeze) {
                targetEffects[pair.Key] = pair.Value;
            }
        }
    }
}

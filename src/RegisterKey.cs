using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using cloudz;

namespace Quickey
{
    /// <summary>
    /// Checks the hotkey rows before they are saved and registers them on a form's window.
    /// </summary>
    public class RegisterKey
    {
        /// <summary>The pause key CTRL+ALT+P: two modifiers, which no row can hold.</summary>
        public const int PauseKeyId = 999;
        private Form m_form;

        public RegisterKey(Form form)
        {
            m_form = form;
        }

        /// <summary>
        /// The id of a key combination: its MOD_ flag times 1000 plus its VK code, so from 1032
        /// to 8123, never 998 or 999 and within RegisterHotKey's range.
        /// </summary>
        public static int GetKeyId(string keyName1, string keyName2)
        {
            return HotKey.GetModifier(keyName1) * 1000 + HotKey.GetVirtualKey(keyName2);
        }

        /// <summary>
        /// Every row needs both keys and a 执行内容; the first row without them is named in a
        /// message and false is answered. Otherwise each row's KeyId is set from its keys.
        /// </summary>
        public bool checkSaveForShortcutKey(DataTable dt, string keyName1, string keyName2, string doName, string keyIdName)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                if (row[keyName1].ToString() == "" || row[keyName2].ToString() == "" || row[doName].ToString().Trim() == "")
                {
                    CommonFun.Instance.showMessage("快捷键 " + row[keyName1] + "+" + row[keyName2] + " [" + row[doName] + "] 的键1、键2和执行内容都不能为空", 3);
                    return false;
                }
            }
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                row[keyIdName] = GetKeyId(row[keyName1].ToString(), row[keyName2].ToString()).ToString();
            }
            return true;
        }

        /// <summary>
        /// Registers each KeyId of the rows in use once, then the pause key.
        /// </summary>
        public void registerAllHotkey(DataTable dt, string keyName1, string keyName2)
        {
            List<int> registered = new List<int>();
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row["IsUse"].ToString() == "0") continue;
                int id = Convert.ToInt32(row["KeyId"]);
                if (registered.Contains(id)) continue;
                registered.Add(id);
                register(id, HotKey.GetModifier(row[keyName1].ToString()), HotKey.GetVirtualKey(row[keyName2].ToString()), row[keyName1] + "+" + row[keyName2]);
            }
            // On resume the pause key is still held by this window; it is taken afresh.
            HotKey.UnregisterHotKey(m_form.Handle, PauseKeyId);
            register(PauseKeyId, HotKey.MOD_CONTROL | HotKey.MOD_ALT, (int)Keys.P, "CTRL+ALT+P");
        }

        private void register(int id, int modifiers, int vk, string keyName)
        {
            if (!HotKey.RegisterHotKey(m_form.Handle, id, modifiers, vk))
            {
                CommonFun.Instance.showMessage("快捷键 " + keyName + " 已被其他程序占用,无法注册", 3);
            }
        }
    }
}

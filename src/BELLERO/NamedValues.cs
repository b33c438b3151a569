/*
 * Keeps an ordered list of name/value entries and turns it into Windows Forms UI: radio menu
 * items, plain menu items inserted into an existing collection, or combo box contents. Entries are
 * appended with Push and found by value or by name with a linear scan, so list order decides both
 * which entry a lookup returns and the order items appear in menus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BELLERO
{
   public class NamedValues<S, T> : List<S>
      where S:NamedValue<T>, new()
   {

      // 名称と値のペアを設定する
      public void Push(string name, T value)
      {
         var item = new S();
         item.Name = name;
         item.Value = value;
         Add(item);
      }

      // 値を含むインデックスを探す
      public int FindIndex(T value)
      {
         for (int i = 0; i < this.Count; i++)
         {
            var item = this[i];
            // Compares with Equals, and the first match by position wins; -1 means no entry holds
            // the value.
            if (item.Value.Equals(value)) 
            {
               return i;
            }
         }
         return -1;
      }

      // 名前を含むインデックスを探す
      public int FindIndexByName(string name)
      {
         for (int i = 0; i < this.Count; i++)
         {
            var item = this[i];
            if (item.Name.Equals(name))
            {
               return i;
            }
         }
         return -1;
      }

      // ラジオボタンメニュー
      public ToolStripRadioButtonMenuItem[] CreateRadioMenuItems()
      {
         var RadioMenuItems = new ToolStripRadioButtonMenuItem[Count];
         for (int i = 0; i < Count; i++)
         {
            RadioMenuItems[i] = new ToolStripRadioButtonMenuItem();
            RadioMenuItems[i].CheckOnClick = false;
            RadioMenuItems[i].Text = this[i].Name;
            // Tag carries the value so a click handler can read it back without searching the list
            // again.
            RadioMenuItems[i].Tag = this[i].Value;
         }
         return RadioMenuItems;
      }

      // メニューを挿入する
      public void Insert(ToolStripItemCollection items, int index, EventHandler onClick)
      {
         foreach (var item in this)
         {
            items.Insert(index, new ToolStripMenuItem(item.Name, null, onClick));
            // Each entry goes one slot after the previous one, so the menu keeps list order
            // starting at index.
            index++;
         }
      }

      // コンボボックスに値をセットする
      public void AddRange(ComboBox cb)
      {
         // The entries themselves become the combo items, so the text shown comes from the entry
         // type's ToString.
         cb.Items.AddRange(this.ToArray());
      }
   }
}

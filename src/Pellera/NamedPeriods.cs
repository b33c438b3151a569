/*
 * Supplies one shared, fixed list of refresh periods, each paired with a localized label, and
 * builds radio menu items for it with a unit suffix on the labels.
 */
using System;

namespace Pellera
{
   class NamedPeriods : BELLERO.NamedValues<BELLERO.NamedValue<int>, int>
   {
      static NamedPeriods singleton = new NamedPeriods();
      public static NamedPeriods Get { get { return singleton; } }

      public NamedPeriods()
      {
         // Values are milliseconds: 0, 500, then 1000 through 10000, then 60000 and 300000, which
         // are one and five minutes.
         Push(Properties.Resources.StringPeriod0, 0);
         Push(Properties.Resources.StringPeriod500, 500);
         Push(Properties.Resources.StringPeriodSec1, 1000);
         Push(Properties.Resources.StringPeriodSec2, 2000);
         Push(Properties.Resources.StringPeriodSec3, 3000);
         Push(Properties.Resources.StringPeriodSec5, 5000);
         Push(Properties.Resources.StringPeriodSec10, 10000);
         Push(Properties.Resources.StringPeriodMin1, 60000);
         Push(Properties.Resources.StringPeriodMin5, 300000);
      }

      // メニューアイテムを作成する
      public new BELLERO.ToolStripRadioButtonMenuItem[] CreateRadioMenuItems()
      {
         // This hides the base method rather than overriding it, so the suffix is added only when
         // the call goes through a NamedPeriods reference.
         var items = base.CreateRadioMenuItems();
         foreach (var item in items)
         {
            // Labels that already contain the minute unit are left as they are; every other label
            // gets the seconds unit appended.
            if (item.Text.Contains(Properties.Resources.StringMinUnit))
            {
               continue;
            }
            item.Text += " " + Properties.Resources.StringSecUnit;
         }
         return items;
      }
   }
}

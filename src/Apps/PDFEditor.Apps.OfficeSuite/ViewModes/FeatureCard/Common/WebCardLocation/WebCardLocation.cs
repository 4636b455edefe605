/*
 * Flags enum in which All combines HomeScreen and SidePanel, equal to 3.
 */
using System;

namespace PDFEditorApp.Utils
{
   [Flags]
   public enum WebCardLocation
   {
      None = 0,
      HomeScreen = 1,
      SidePanel = 2,
      All = HomeScreen | SidePanel,
   }
}

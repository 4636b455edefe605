/*
 * Exposes one method yielding the string names of in-apps with trial disabled.
 */
using System.Collections.Generic;

namespace PDFEditor.TagManager.Configurations
{
   public interface IInAppsWithDisabledTrialConfigProvider
   {
      IEnumerable<string> GetInAppsWithDisabledTrial();
   }
}

/*
 * Shared base for the Synchronizer config providers, adding plan parsing, the web-upgrade flag and
 * two localized URLs on top of the tag manager provider. Plan parsing reads indexed keys from a
 * reader the caller passes in, so a subclass can take one snapshot and feed it to several helpers.
 * The URL helpers read MsTagManager directly and format the value with the web-supported language
 * code.
 */
using MiraLor.TagManager.Providers;
using OfficeSuite.TagManager.Data.Xml;
using OfficeSuite.TagManager.MsTagManager.Types;
using System.Diagnostics.CodeAnalysis;

namespace Synchronizer.Apps.Common.TagManager;

public class SynchronizerTagManagerConfigProvider : TagManagerConfigProvider
{
    public SynchronizerTagManagerConfigProvider(
        Func<QuareFen.Core.Contracts.Owned<ITagManagerProxy>> createMsTagManager,
        QuareFen.Core.Contracts.Interfaces.IDispatcher dispatcher,
        QuareFen.Core.Contracts.Interfaces.IQuarefenRegistries registries,
        QuareFen.Core.Contracts.Interfaces.IFourLetterLanguageProvider languageProvider,
        QuareFen.Core.Contracts.Interfaces.ILogger logger) :
        base(createMsTagManager, dispatcher, registries, languageProvider, logger, false)
    {
    }

    #region Monetization configurations

    protected bool TryGetPlans(ITagManagerReader tagManager,
        [MaybeNullWhen(returnValue: false)] out List<PlanInfo> plans)
    {
        if (tagManager.TryGetInt("maxPlans", out int maxPlans))
        {
            List<PlanInfo> parsedPlans = [];

            // Plans are read at indexes 0 to maxPlans minus 1. Level, type and yearly id are
            // required; the monthly id and best-value flag are optional.
            for (int i = 0; i < maxPlans; i++)
            {
                if (!tagManager.TryGetInt($"planLevel{i}", out int planLevel) ||
                    !tagManager.TryGetString($"planType{i}", out var planType) ||
                    !tagManager.TryGetString($"planYearlyInApp{i}", out var planYearlyInApp))
                {
                    // Stops at the first incomplete plan, so later indexes are never read even if
                    // present.
                    break;
                }

                tagManager.TryGetString($"planMonthlyInApp{i}", out var planMonthlyInApp);
                tagManager.TryGetBool($"planIsBestValue{i}", out bool isBestValue);

                PlanInfo newPlan = new()
                {
                    IsBestValue = isBestValue,
                    Level = planLevel,
                    Type = planType,
                    MonthlyInApp = planMonthlyInApp,
                    YearlyInApp = planYearlyInApp,
                };

                parsedPlans.Add(newPlan);
            }

            // Succeeds only when every index parsed. With maxPlans 3 and planType1 missing, one
            // plan is parsed and false is returned. maxPlans 0 gives true with an empty list, and
            // a negative value gives false.
            if (parsedPlans.Count == maxPlans)
            {
                plans = parsedPlans;
                return true;
            }
        }

        plans = null;
        return false;
    }

    protected void TryGetWebUpgradeAvailable(ITagManagerReader tagManager, out bool webUpgradePlanAvailable)
    {
        // The lookup result is discarded, so a missing key leaves the out value as the reader sets
        // it.
        tagManager.TryGetBool("webUpgradePlanAvailable", out webUpgradePlanAvailable);
    }

    #endregion

    #region Get URLs

    protected string GetMobiDrivePlansUrlOrDefault()
    {
        string webSupportedLanguageCode = GetWebSupportedLanguageCode();
        // The tag value is a format template whose {0} receives the language code; string.Format
        // throws if the template uses higher indexes.
        if (MsTagManager.TryGetString("mobiDrivePlansUrl", out var url))
            return string.Format(url, webSupportedLanguageCode);
        else
            return $"https://storage-service.example/pricing-plans?lang={webSupportedLanguageCode}";
    }

    protected string GetOfficeSuiteDownloadUrlOrDefault()
    {
        string webSupportedLanguageCode = GetWebSupportedLanguageCode();
        if (MsTagManager.TryGetString("officeSuiteDownloadUrl", out string url))
            return string.Format(url, webSupportedLanguageCode);
        else
            return $"https://productivity.example/{webSupportedLanguageCode}/download?automatic=1";
    }
    #endregion
}

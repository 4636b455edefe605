/*
 * Supplies Microsoft Store Synchronizer settings from the tag manager: subscription plans, in-app
 * product ids, a featured in-app, analytics, cart links and several URLs. Plan-based members go
 * through GetSynchronizerConfigurationCore, which takes a fresh snapshot on each call. It falls
 * back to the default configuration when the plan list cannot be fully read. Plan parsing and the
 * web-upgrade flag come from the shared base class, and link and analytics members delegate to its
 * OrDefault helpers.
 */
using MiraLor.TagManager.Providers;
using MiraLor.TagManager.Providers.AppLinks;
using MiraLor.TagManager.Providers.GoogleAnalytics;
using MiraLor.TagManager.Providers.InApps;
using MiraLor.Utils.Analytics;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.Data.Xml;
using OfficeSuite.TagManager.GoogleAnalytics;
using OfficeSuite.TagManager.MsTagManager.Types;
using OfficeSuite.TagManager.Synchronizer;
using Synchronizer.Apps.Common.TagManager;

namespace SynchronizerApp.TagManager;

public class MicrosoftStoreSynchronizerMTMConfigProvider : SynchronizerTagManagerConfigProvider, 
    IMicrosoftStoreSynchronizerMTMConfigProvider, IInApps, IFeaturedInApp, IGoogleAnalyticsConfig, 
    IFireBaseConfig, IAppLinksConfigProvider, ISynchronizerAppLinksConfigProvider
{
    /// <summary>
    /// Forwards every dependency unchanged to the base; this class keeps no state of its own.
    /// </summary>
    public MicrosoftStoreSynchronizerMTMConfigProvider(Func<Owned<ITagManagerProxy>> createMsTagManager, 
        IDispatcher dispatcher, IQuarefenRegistries registries, 
        IFourLetterLanguageProvider languageProvider, ILogger logger) 
        : base(createMsTagManager, dispatcher, registries, languageProvider, logger)
    {
    }

    #region IInApps

    /// <summary> Gets In-Apps for original Synchronizer. </summary>
    public IEnumerable<string> InApps()
    {
        List<string> inAppIdList = [];

        // Adds the yearly id and then the monthly id for each plan, in plan order, and skips blank
        // or whitespace ids. For plans (Y1, no monthly) and (Y2, M2) the result is Y1, Y2, M2.
        foreach (PlanInfo plan in GetSynchronizerConfigurationCore().Plans)
        {
            if (!string.IsNullOrWhiteSpace(plan.YearlyInApp))
                inAppIdList.Add(plan.YearlyInApp);
            if (!string.IsNullOrWhiteSpace(plan.MonthlyInApp))
                inAppIdList.Add(plan.MonthlyInApp);
        }

        return inAppIdList;
    }

    #endregion
    #region IWpfSynchronizerConfigProvider

    public string GetContactSupportUrl() => GetContactSupportUrlOrDefault("mobidrive");

    public string GetWhatIsNewUrl() => string.Empty;

    #endregion

    #region IFeaturedInApp

    public string GetFeaturedInApp()
    {
        // Takes the last plan in parsed order and prefers its yearly id, using the monthly id when
        // the yearly one is null or empty. Enumerable.Last throws when the configuration holds no
        // plans.
        PlanInfo lastAvailablePlan = GetSynchronizerConfigurationCore().Plans.Last();
        if (!string.IsNullOrEmpty(lastAvailablePlan.YearlyInApp))
            return lastAvailablePlan.YearlyInApp;
        else
            return lastAvailablePlan.MonthlyInApp;
    }

    #endregion

    #region IWpfSynchronizerConfigProvider

    public MicrosoftStoreSynchronizerConfiguration GetSynchronizerConfiguration() => GetSynchronizerConfigurationCore();

    #endregion

    #region IGoogleAnalyticsConfig

    /// <summary>
    /// The default analytics config is passed as a delegate, so its factory is created only if the
    /// base helper invokes it.
    /// </summary>
    public GoogleAnalyticsConfiguration GetAnalyticsConfig() => GetAnalyticsConfigOrDefault(MsTagManager.Snapshot(),
        () => new GA4DefaultConfigFactory().GetUwpMobiDriveDefaultAnalyticsConfig());


    #endregion

    #region IAppLinksConfigProvider

    public InAppCartLinksConfig GetCartLinksConfig() => GetCartLinksConfigOrDefault(MsTagManager.Snapshot());

    public string GetAccountDashboardUrl() => GetAccountDashboardUrlOrDefault();

    public string GetMobiDrivePlansUrl() => GetMobiDrivePlansUrlOrDefault();

    public string GetMobiDriveDownloadUrl() => GetMobiDriveDownloadUrlOrDefault();

    public string GetOfficeSuiteDownloadUrl() => GetOfficeSuiteDownloadUrlOrDefault();

    #endregion

    #region

    private MicrosoftStoreSynchronizerConfiguration GetSynchronizerConfigurationCore()
    {
        // The plans and the web-upgrade flag are both read from this same snapshot object.
        var tagManager = MsTagManager.Snapshot();

        if (TryGetPlans(tagManager, out var plans))
        {
            // The lookup result is ignored, so a missing flag does not stop the configuration from
            // being built.
            TryGetWebUpgradeAvailable(tagManager, out var webUpgradePlanAvailable);

            return new MicrosoftStoreSynchronizerConfiguration(webUpgradePlanAvailable, plans);
        }

        return MicrosoftStoreSynchronizerConfiguration.Default;
    }

    #endregion
}

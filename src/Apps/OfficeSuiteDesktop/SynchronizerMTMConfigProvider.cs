/*
 * Supplies sideloaded WPF Synchronizer settings from the tag manager: plans, trial, in-app ids,
 * analytics, cart and web-cart links, fallback offers and beta channel. Plan and trial members
 * derive from GetSynchronizerConfigurationCore, which reads a fresh snapshot per call. It returns
 * the default WPF configuration when the plans cannot be fully parsed. Personal promo, abandoned
 * purchase and old monetization images are fixed off. Links, analytics, fallback offer, beta
 * channel and web-cart values come from the base class OrDefault helpers.
 */
using MiraLor.Controls.Dialogs.PersonalPromo;
using MiraLor.Controls.Dialogs.Trial.TrialConfigProvider;
using MiraLor.TagManager.Providers;
using MiraLor.TagManager.Providers.AppLinks;
using MiraLor.TagManager.Providers.BetaUsers;
using MiraLor.TagManager.Providers.FallbackPromo;
using MiraLor.TagManager.Providers.GoogleAnalytics;
using MiraLor.TagManager.Providers.InApps;
using MiraLor.TagManager.Providers.PurchaseNotification;
using MiraLor.Utils.Analytics;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.Data.Xml;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.GoogleAnalytics;
using OfficeSuite.TagManager.MsTagManager.Types;
using OfficeSuite.TagManager.PersonalPromo;
using OfficeSuite.TagManager.PurchaseNotification;
using OfficeSuite.TagManager.Synchronizer;
using OfficeSuite.TagManager.Trial;

namespace Synchronizer.Apps.Common.TagManager;

public class SideLoadingSynchronizerMTMConfigProvider : SynchronizerTagManagerConfigProvider, 
    IWpfSynchronizerConfigProvider, IPersonalPromoConfigProvider, ITrialConfigurationProvider, 
    IInApps, IFeaturedInApp, IPersonalPromoAdmission, IGoogleAnalyticsConfig, IFireBaseConfig, 
    IAbandonedPurchaseConfigProvider, IAppLinksConfigProvider, ISynchronizerAppLinksConfigProvider, 
    ICartLinksConfigProvider, IUseOldMonetizationImages, IWebCartWaitingConfig, 
    IFallbackOfferConfigProvider, IBetaChannelConfigProvider
{
    /// <summary>
    /// Set at construction and used only to pick the production or non-production default analytics
    /// configuration.
    /// </summary>
    private readonly bool isProductionEnvironment;

    public SideLoadingSynchronizerMTMConfigProvider(Func<Owned<ITagManagerProxy>> createMsTagManager, 
        IDispatcher dispatcher, IQuarefenRegistries registries, 
        IFourLetterLanguageProvider languageProvider, ILogger logger, bool isProductionEnvironment) 
        : base(createMsTagManager, dispatcher, registries, languageProvider, logger)
    {
        this.isProductionEnvironment = isProductionEnvironment;
    }


    #region ITrialConfigurationProvider

    /// <summary>
    /// Each read builds a new configuration from a fresh snapshot, so repeated reads can differ as
    /// tag values change.
    /// </summary>
    public bool IsTrialEnabled => GetSynchronizerConfigurationCore().IsTrialEnabled;

    #endregion

    #region IWpfSynchronizerConfigProvider

    public WpfSynchronizerConfiguration GetSynchronizerConfiguration() => GetSynchronizerConfigurationCore();

    public string GetContactSupportUrl() => GetContactSupportUrlOrDefault("mobidrive");

    #endregion

    #region IPersonalPromoConfigProvider

    public bool HasPersonalPromo => false;

    public string GetWhatIsNewUrl() => string.Empty;

    public PersonalPromoConfiguration GetPersonalPromoConfig() => PersonalPromoConfiguration.Default;

    #endregion

    #region IInApps

    public IEnumerable<string> InApps()
    {
        List<string> inAppIdList = [];
        // For each plan in parsed order, the yearly id is added before the monthly one, and blank
        // or whitespace ids are skipped.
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

    #region IFeaturedInApp

    public string GetFeaturedInApp()
    {
        // Enumerable.Last throws when there are no plans, which TryGetPlans yields when maxPlans
        // is 0. Otherwise the last plan's yearly id wins unless it is null or empty.
        PlanInfo lastAvailablePlan = GetSynchronizerConfigurationCore().Plans.Last();
        if (!string.IsNullOrEmpty(lastAvailablePlan.YearlyInApp))
            return lastAvailablePlan.YearlyInApp;
        else
            return lastAvailablePlan.MonthlyInApp;
    }

    #endregion

    #region IGoogleAnalyticsConfig

    /// <summary>
    /// The production flag from construction is forwarded to the fallback factory, and the delegate
    /// runs only if the base helper calls it.
    /// </summary>
    public GoogleAnalyticsConfiguration GetAnalyticsConfig() => GetAnalyticsConfigOrDefault(MsTagManager.Snapshot(),
        () => new GA4DefaultConfigFactory().GetWpfMobiDriveDefaultAnalyticsConfig(isProductionEnvironment:
            isProductionEnvironment));

    #endregion

    #region IAbandonedPurchaseConfigProvider

    /// <summary>
    /// Returns a configuration built with false on every call, with no tag manager lookup.
    /// </summary>
    public AbandonedPurchaseConfiguration GetAbandonedPurchaseConfig() => new(false);

    #endregion

    #region IAppLinksConfigProvider

    public InAppCartLinksConfig GetInAppCartLinksConfig() => GetCartLinksConfigOrDefault(MsTagManager.Snapshot());

    public string GetAccountDashboardUrl() => GetAccountDashboardUrlOrDefault();

    public string GetMobiDrivePlansUrl() => GetMobiDrivePlansUrlOrDefault();

    public string GetMobiDriveDownloadUrl() => GetMobiDriveDownloadUrlOrDefault();

    public string GetOfficeSuiteDownloadUrl() => GetOfficeSuiteDownloadUrlOrDefault();

    #endregion

    #region ITrialConfigurationProvider

    /// <summary>
    /// Reading IsTrialEnabled triggers a full snapshot parse each time this is called.
    /// </summary>
    public TrialConfiguration GetTrialConfig() => new(IsTrialEnabled, 0);

    #endregion

    #region ICartLinksConfigProvider

    public WebCartLinksConfig GetWebCartLinksConfig() => GetWebCartLinksConfigOrDefault(MsTagManager.Snapshot());

    #endregion

    #region IWpfSynchronizerConfigProvider

    private WpfSynchronizerConfiguration GetSynchronizerConfigurationCore()
    {
        // Plans, the web-upgrade flag and the trial flag are all read from this one snapshot
        // object.
        var tagManager = MsTagManager.Snapshot();

        if (TryGetPlans(tagManager, out var plans))
        {
            TryGetWebUpgradeAvailable(tagManager, out var webUpgradePlanAvailable);
            // Read only when the plans parse fully. Its lookup result is ignored, so a missing key
            // does not fall back to the default configuration.
            tagManager.TryGetBool("isTrialEnabled", out bool trialEnabled);

            return new WpfSynchronizerConfiguration(webUpgradePlanAvailable, trialEnabled, plans);
        }

        // Returned when maxPlans is absent or any plan lacks its level, type or yearly id; the
        // trial and web-upgrade flags are then never read.
        return WpfSynchronizerConfiguration.Default;
    }

    #endregion

    #region IFallbackOfferConfigProvider

    public FallbackOfferConfiguration GetFallbackOfferConfiguration() =>
        GetFallbackOfferConfigurationOrDefault(MsTagManager.Snapshot(), FallbackOfferConfiguration.DefaultMobiDrive);

    #endregion

    #region IBetaChannelConfigProvider

    public bool GetEnforceBetaChannel() => GetEnforceBetaChannelOrDefault(defaultValue: false);

    #endregion

    #region IUseOldMonetizationImages, IWebCartWaitingConfig

    public bool UseOldMonetizationImages => false;

    /// <summary>
    /// Both web-cart values come from base helpers on every read, not from a snapshot taken here.
    /// </summary>
    public bool UseWebCart => UseWebCartOrDefault();

    public int WebCartTimeoutInMinutes => GetWebCartTimeoutOrDefault();

    #endregion
}

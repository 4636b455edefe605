/*
 * Tests the side-loaded and store drive providers, first against the TwoPlans container and then
 * against an empty one. Filled keys must show up in the plans, in-app ids, trial, links and
 * analytics. A missing plan or an empty container must bring back the built-in defaults, often as
 * the very same instances.
 */
using MiraLor.Utils.Analytics;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.PersonalPromo;
using OfficeSuite.TagManager.Synchronizer;
using Xunit;

namespace Program.Tests;

public class MobiDriveTests
{
    /// <summary>
    /// Two complete plans indexed 0 and 1 under maxPlans 2; plan 1 has no monthly in-app and is
    /// marked best value. The URL templates contain {0}, which is filled with a short language
    /// code.
    /// </summary>
    private static readonly Dictionary<string, object> TwoPlans = new()
    {
        ["maxPlans"] = 2, ["webUpgradePlanAvailable"] = true, ["isTrialEnabled"] = true,
        ["planLevel0"] = 1, ["planType0"] = "basic", ["planYearlyInApp0"] = "basic.yearly", ["planMonthlyInApp0"] = "basic.monthly",
        ["planLevel1"] = 2, ["planType1"] = "premium", ["planYearlyInApp1"] = "premium.yearly", ["planIsBestValue1"] = true,
        ["mobiDrivePlansUrl"] = "https://plans.example?lang={0}", ["officeSuiteDownloadUrl"] = "https://office.example/{0}",
        ["cartUrl"] = "https://cart.example", ["cartRedirect"] = "/done", ["ga4MeasurementID"] = "G-DRIVE", ["ga4ApiSecret"] = "drive-secret",
    };

    [Fact]
    public void SideLoadedPlansTrialInAppsAndLinksReadTheirKeys()
    {
        using var apps = new Apps(TwoPlans);
        var drive = apps.Drive(language: "fr-FR");
        var configuration = drive.GetSynchronizerConfiguration();
        Assert.Equal((true, true), (configuration.WebUpgradePlanAvailable, configuration.IsTrialEnabled));
        // Plans keep their index order, and IsBestValue is false where its key is absent.
        Assert.Equal([(1, "basic", false), (2, "premium", true)], configuration.Plans.Select(plan => (plan.Level, plan.Type, plan.IsBestValue)));
        Assert.True(drive.IsTrialEnabled);
        Assert.Equal((true, 0), (drive.GetTrialConfig().IsTrialEnabled, drive.GetTrialConfig().FirstDisplayDelayInMinutes));
        // In-apps list each plan's yearly id and then its monthly id, skipping the monthly id plan
        // 1 lacks; the featured one is plan 1's yearly id.
        Assert.Equal(["basic.yearly", "basic.monthly", "premium.yearly"], drive.InApps());
        Assert.Equal("premium.yearly", drive.GetFeaturedInApp());
        // fr-FR is filled into both templates as "fr".
        Assert.Equal(("https://plans.example?lang=fr", "https://office.example/fr"), (drive.GetMobiDrivePlansUrl(), drive.GetOfficeSuiteDownloadUrl()));
        Assert.Equal("https://cart.example", drive.GetInAppCartLinksConfig().CartUrl);
        Assert.Equal("G-DRIVE", drive.GetAnalyticsConfig().MeasurementID);
        // With no whatIsNewUrl key the result is an empty string.
        Assert.Equal(string.Empty, drive.GetWhatIsNewUrl());
    }

    [Fact]
    public void SideLoadedDefaultsAreUsedWhenAPlanIsMissingOrKeysAreAbsent()
    {
        // maxPlans 3 asks for a plan 2 that the container lacks, so the whole configuration falls
        // back to the default instance and IsTrialEnabled reads false.
        var missingPlan = new Dictionary<string, object>(TwoPlans) { ["maxPlans"] = 3 };
        using var apps = new Apps(missingPlan);
        var drive = apps.Drive();
        Assert.Same(WpfSynchronizerConfiguration.Default, drive.GetSynchronizerConfiguration());
        Assert.False(drive.IsTrialEnabled);
        // The featured in-app then comes from the last default plan's yearly id.
        Assert.Equal(WpfSynchronizerConfiguration.Default.Plans[^1].YearlyInApp, drive.GetFeaturedInApp());

        using var empty = new Apps();
        drive = empty.Drive(language: "fr-FR");
        // Built-in defaults for an empty container; the plans URL still receives the short
        // language code.
        Assert.Equal("https://storage-service.example/pricing-plans?lang=fr", drive.GetMobiDrivePlansUrl());
        Assert.Equal("https://vendor.example/drive/download", drive.GetMobiDriveDownloadUrl());
        Assert.Equal(new GA4DefaultConfigFactory().GetWpfMobiDriveDefaultAnalyticsConfig(true).MeasurementID, drive.GetAnalyticsConfig().MeasurementID);
        Assert.Same(FallbackOfferConfiguration.DefaultMobiDrive, drive.GetFallbackOfferConfiguration());
        Assert.Same(PersonalPromoConfiguration.Default, drive.GetPersonalPromoConfig());
        Assert.Equal((false, false, false, false), (drive.GetEnforceBetaChannel(), drive.HasPersonalPromo, drive.GetAbandonedPurchaseConfig().IsEnabled, drive.UseWebCart));
        // The web cart timeout defaults to 15 minutes.
        Assert.Equal(15, drive.WebCartTimeoutInMinutes);
    }

    [Fact]
    public void MicrosoftStorePlansInAppsCartsAndLinksReadTheirKeysElseTheirDefaults()
    {
        using var apps = new Apps(TwoPlans);
        // ja-JP goes into the URL templates as "jp", while the cart links keep the full code.
        var store = apps.StoreDrive(language: "ja-JP");
        Assert.True(store.GetSynchronizerConfiguration().WebUpgradePlanAvailable);
        Assert.Equal(["basic.yearly", "basic.monthly", "premium.yearly"], store.InApps());
        Assert.Equal("premium.yearly", store.GetFeaturedInApp());
        Assert.Equal(("/done", "ja-JP"), (store.GetCartLinksConfig().RedirectPath, store.GetCartLinksConfig().LanguageCode));
        Assert.Equal(("https://plans.example?lang=jp", "https://office.example/jp"), (store.GetMobiDrivePlansUrl(), store.GetOfficeSuiteDownloadUrl()));
        Assert.Equal("drive-secret", store.GetAnalyticsConfig().ApiSecret);

        using var empty = new Apps();
        store = empty.StoreDrive();
        Assert.Same(MicrosoftStoreSynchronizerConfiguration.Default, store.GetSynchronizerConfiguration());
        // With the default configuration the store provider lists two more in-apps than there are
        // default plans.
        Assert.Equal(MicrosoftStoreSynchronizerConfiguration.Default.Plans.Count + 2, store.InApps().Count());
        Assert.Equal(new GA4DefaultConfigFactory().GetUwpMobiDriveDefaultAnalyticsConfig().MeasurementID, store.GetAnalyticsConfig().MeasurementID);
        Assert.Equal(MiraLor.TagManager.Providers.HelpCenter.MobiOfficeHelpCenterConfiguration.DefaultContactSupportUrl, store.GetContactSupportUrl());
    }
}

/*
 * Tests that each configuration reader on the object returned by MobiPdf() takes its value from
 * the supplied keys when they are present and otherwise falls back to a built-in default. Each
 * test builds a disposable Apps from a dictionary or an anonymous object and gets the provider
 * from it, sometimes passing language, reader or store flags. Several fields are checked in one
 * assertion by comparing tuples. A second Apps with few or no keys checks the defaults, often with
 * Assert.Same against shared static instances. One test also checks that the Update methods
 * rewrite the setup variables and raise Changed once per call.
 */
using MiraLor.TagManager.Providers.ActivationNotifications;
using MiraLor.Utils.Analytics;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.GoPremium;
using OfficeSuite.TagManager.LoyaltyPromo;
using OfficeSuite.TagManager.MsiMigration;
using OfficeSuite.TagManager.ProofingOptions;
using OfficeSuite.TagManager.Trial;
using OfficeSuite.TagManager.UserResearch;
using PDFEditor.Apps.Common.Utils;
using PDFEditorApp.InApps;
using PDFEditorApp.TagManager.Configurations;
using PDFEditorApp.Utils;
using Xunit;

namespace Program.Tests;

public class MobiPdfTests
{
    [Fact]
    public void InAppsAndCartsReadTheirKeysElseTheirDefaults()
    {
        // Comparing these keys with the nearly empty Apps below shows which results come from keys
        // and which come from defaults.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["InAppPremium"] = "premium", ["InAppOneOff"] = "one.off", ["enableAlternativeInApps"] = false, ["usePricelist2026"] = true,
            ["inAppsWithDisabledTrial"] = "a||b", ["useWeeklyOffer"] = true, ["weeklyOfferDesign"] = 2, ["InAppWeekly"] = "weekly",
            ["cart_url_template"] = "https://cart.example/{0}", ["cart_name"] = "WebView2", ["is_webview2_removeable"] = false, ["card_location"] = "sidepanel",
            ["installationDownloadURL"] = "https://download.example/{{activationKeyEdition}}", ["trialIsEnabled_TrueOrFalse"] = false, ["trialStartFirstDisplay_MinutesAfterStartUp"] = 1,
            ["cartUrl"] = "https://cart.example", ["cartRedirect"] = "/done", ["cartUrlForPlanUpgrade"] = "https://upgrade.example",
        });
        var pdf = apps.MobiPdf();
        var inApps = pdf.GetInAppsConfig();
        // InAppUltimate has no key here, so its expected value is the built-in default, while the
        // other two values come from the keys.
        Assert.Equal(("premium", "one.off", "mobistore.mobipdf-ultimate.win.yearly.159.98.7d.trial"), (inApps.InAppPremium, inApps.InAppOneOff, inApps.InAppUltimate));
        // No key sets UseFaceliftedMultiplePlansDialog, so false here is its default.
        Assert.Equal((false, true, false), (inApps.EnableAlternativeInApps, inApps.UsePricelist2026, inApps.UseFaceliftedMultiplePlansDialog));
        var uwp = pdf.GetUwpInAppsConfig();
        Assert.Equal("premium", uwp.PremiumInApp);
        // "a||b" yields exactly two entries, so the empty item between the doubled separator is
        // dropped.
        Assert.Equal(["a", "b"], pdf.GetInAppsWithDisabledTrial());
        var weekly = pdf.GetWeeklyOfferConfig();
        // The number 2 for weeklyOfferDesign reads as WeeklyProminent; with no key the design is
        // EqualWeight.
        Assert.Equal((true, WeeklyOfferDesign.WeeklyProminent, "weekly"), (weekly.UseWeeklyOffer, weekly.Design, weekly.InAppWeekly));
        var cart = pdf.GetWebView2RuntimeCartConfiguration();
        Assert.Equal(("https://cart.example/{0}", "WebView2", false, WebCardLocation.SidePanel), (cart.CartUrlTemplate, cart.CartName, cart.IsRemoveable, cart.Location));
        // The {{activationKeyEdition}} placeholder is replaced by the edition argument, so
        // "business" and "home" produce different paths from one template.
        Assert.Equal("https://download.example/business", pdf.GetOneOffDownloadUrl("business"));
        Assert.Equal("https://download.example/home", pdf.GetOneOffDownloadUrl("home"));
        Assert.False(pdf.IsTrialEnabled);
        Assert.Equal("https://upgrade.example", pdf.GetInAppCartLinksConfig().CartUrlForPlanUpgrade);

        // Only card_location is set. The string "3" is read as the combined SidePanel | HomeScreen
        // flags.
        using var empty = new Apps(new { card_location = "3" });
        pdf = empty.MobiPdf();
        Assert.True(pdf.GetInAppsConfig().EnableAlternativeInApps);
        // Without the key the disabled-trial list still has two entries, so its default is not
        // empty.
        Assert.Equal(2, pdf.GetInAppsWithDisabledTrial().Count());
        Assert.Equal(WeeklyOfferDesign.EqualWeight, pdf.GetWeeklyOfferConfig().Design);
        Assert.Equal((true, WebCardLocation.SidePanel | WebCardLocation.HomeScreen), (pdf.GetWebView2RuntimeCartConfiguration().IsRemoveable, pdf.GetWebView2RuntimeCartConfiguration().Location));
        // Without a template the download URL is a fixed default that ignores the edition
        // argument.
        Assert.Equal("https://quarefen.com/mobipdf/download", pdf.GetOneOffDownloadUrl("business"));
        // Assert.Same requires the exact shared default instance, not an equal copy.
        Assert.Same(TrialConfiguration.DefaultPdfExtra, pdf.GetTrialConfig());
        Assert.Same(GoPremiumConfiguration.DefaultPdfExtra, pdf.GetGoPremiumConfig());
        Assert.Equal(WebCartLinksConfig.DefaultCartVersion, pdf.GetWebCartLinksConfig().CartVersion);
    }

    [Fact]
    public void PromotionStateIsSetAtCreationAndUpdatedInTheDataLayer()
    {
        // WinBackMaxViews is the only key, so the winback config at the end mixes this value with
        // defaults.
        using var apps = new Apps(new { WinBackMaxViews = 4 });
        var pdf = apps.MobiPdf(isReader: true);
        var variables = pdf.GetSetupVariables().ToDictionary();
        // Setup variables are strings. Both promo states start as "noPromo", and isReader mirrors
        // the isReader: true argument.
        Assert.Equal(("noPromo", "noPromo", "true"), (variables["winbackState"], variables["longTermFreeUserPromoState"], variables["isReader"]));

        // The counter is updated with Interlocked and read with Volatile.Read inside SpinUntil, so
        // the test also passes if handlers run on another thread or after the Update calls return.
        int changes = 0;
        pdf.Changed += (_, _) => Interlocked.Increment(ref changes);
        pdf.UpdateWinbackState(WinbackState.renew);
        pdf.UpdateLongTermFreeUserPromoState(LongTermFreeUserPromoState.old);
        pdf.UpdateIsMobiOfficePromo(true);
        pdf.UpdateIsReader(false);
        variables = pdf.GetSetupVariables().ToDictionary();
        Assert.Equal(("renew", "old", "true", "false"),
            (variables["winbackState"], variables["longTermFreeUserPromoState"], variables["isMobiOfficePromo"], variables["isReader"]));
        // Four Update calls must produce four Changed events. SpinUntil returns false after 10
        // seconds, which fails the assertion.
        Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref changes) == 4, TimeSpan.FromSeconds(10)));

        var winback = pdf.GetWinBackConfig();
        // Only MaxViews = 4 comes from a key. IsEnabled false and the other numbers are defaults.
        Assert.Equal((false, 15, 14, 0, 4, 1), (winback.IsEnabled, winback.FreeTrialThresholdDays, winback.DaysBeforeExpirationThreshold, winback.DaysBetweenViews, winback.MaxViews, winback.MaxViewsPerDay));
    }

    [Fact]
    public void LongTermFreeUserAndLoyaltyPromosFillMissingKeysWithDefaults()
    {
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["LongTermFreeUserPromoIsEnabled"] = true, ["LongTermFreeUserPromoDaysSinceInstallThresholdOld"] = 100, ["LongTermFreeUserPromoMaxViewsPerDay"] = 0,
            ["LongTermFreeUserPromoNotificationIsEnabled"] = true, ["LongTermFreeUserPromoNotificationDelayDays"] = 2,
            ["MobiOfficePromoIsEnabled"] = true, ["MobiOfficePromoUrl"] = "https://promo.example", ["MobiOfficePromoDialogFrequencyDays"] = 9,
        });
        var pdf = apps.MobiPdf();
        var promo = pdf.GetLongTermFreeUserPromoConfig();
        // Older 280, Oldest 365, MaxDaysShownPerMonth 3 and MaxDaysShown 200 are defaults.
        // MaxViewsPerDay 0 is kept, so zero counts as a supplied value and not as missing.
        Assert.Equal((true, 100, 280, 365, 0, 3, 200), (promo.IsEnabled, promo.DaysSinceInstallThresholdOld, promo.DaysSinceInstallThresholdOlder, promo.DaysSinceInstallThresholdOldest, promo.MaxViewsPerDay, promo.MaxDaysShownPerMonth, promo.MaxDaysShown));
        var notification = pdf.GetLongTermFreeUserPromoNotificationConfig();
        // NotificationFrequencyDays has no key, so 5 is its default.
        Assert.Equal((true, 2, 5), (notification.IsEnabled, notification.NotificationDelayDays, notification.NotificationFrequencyDays));
        var loyalty = pdf.GetLoyaltyPromoConfig();
        var defaults = LoyaltyPromoConfiguration.DefaultMobiPDF;
        // The MobiOfficePromo keys feed the loyalty config's IsEnabled, DialogFrequencyDays and
        // PromoUrl. The fields without keys are compared with DefaultMobiPDF.
        Assert.Equal((true, 9, defaults.OldSubscriptionThresholdDays, "https://promo.example", defaults.DiscountPercentage),
            (loyalty.IsEnabled, loyalty.DialogFrequencyDays, loyalty.OldSubscriptionThresholdDays, loyalty.PromoUrl, loyalty.DiscountPercentage));
    }

    [Fact]
    public void HelpCenterIsReadForTheLanguageGiven()
    {
        // The {{languageCode}} placeholder takes the full culture code passed to
        // GetHelpCenterConfig.
        using var apps = new Apps(new { helpCenterUrl = "https://help.example/{{languageCode}}", showFeedbackPopOver = true });
        var pdf = apps.MobiPdf();
        var german = pdf.GetHelpCenterConfig("de-DE");
        // The feedback URL has no key and differs between "de-DE" and "en-US", so the default is
        // chosen per language.
        Assert.Equal(("https://help.example/de-DE", "https://www.surveymonkey.com/r/HLWVXLJ", true), (german.HelpCenterUrl, german.ProvideFeedbackUrl, german.ShowFeedbackPopOver));
        var english = pdf.GetHelpCenterConfig("en-US");
        Assert.Equal(("https://help.example/en-US", "https://www.surveymonkey.com/r/2D3GJ6Y"), (english.HelpCenterUrl, english.ProvideFeedbackUrl));
        // UserGuideUrl is checked only by prefix, so any suffix it carries is not pinned.
        Assert.StartsWith("https://quarefen.com/mobipdf/user-guide", english.UserGuideUrl);
    }

    [Fact]
    public void RatingEvrotrustWelcomeAndLinksReadTheirKeysElseTheirDefaults()
    {
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["doNotShowAfterCloseDays"] = -5, ["doNotShowAfterNegativeRateDays"] = 0, ["rateUsNegativeUrlWpf"] = "https://negative.example", ["showAfterConvertedDocumentsCount"] = 9,
            ["EvrotrustIsEnabled"] = true, ["EvrotrustLearnMoreUrl"] = "https://learn.example", ["disableWelcomeDialogClose"] = true, ["showPaywallActivate"] = true,
            ["pdfExtraPlansWhenDownloadOneOffUrl"] = "https://plans.example/{0}", ["contactSupportUrl"] = "https://support.example", ["accountDashboardUrl"] = "https://account.example/{0}",
            ["mobiDriveDownloadUrl"] = "https://drive.example", ["whatIsNewUrl"] = "https://new.example", ["ga4MeasurementID"] = "G-PDF", ["ga4ApiSecret"] = "pdf-secret",
        });
        // The language "pt-BR" shapes the localized URLs checked below.
        var pdf = apps.MobiPdf(language: "pt-BR");
        var rateUs = pdf.GetRateUsConfiguration();
        // A close-days value of -5 comes back as 2, so a negative value gives way to the default,
        // while a zero for negative-rate days is kept. The values 999 and 1 have no keys and are
        // defaults.
        Assert.Equal((2, 999, 0, "https://negative.example", 9, 1), (rateUs.DoNotShowAfterCloseDays, rateUs.DoNotShowAfterPositiveRateDays, rateUs.DoNotShowAfterNegativeRateDays, rateUs.RateUsNegativeUrlWpf, rateUs.ShowAfterConvertedDocumentsCount, rateUs.ShowAfterSavedDocumentsCount));
        // GetRateUsConfig is a separate config from GetRateUsConfiguration, and its IsEnabled is
        // false here.
        Assert.False(pdf.GetRateUsConfig().IsEnabled);
        var evrotrust = pdf.GetEvrotrustConfiguration();
        Assert.Equal((true, "https://learn.example"), (evrotrust.IsEnabled, evrotrust.LearnMoreUrl));
        // The Evrotrust ContactSupportUrl does not use the contactSupportUrl key and is checked
        // only by prefix.
        Assert.StartsWith("https://accounts.vendor.example", evrotrust.ContactSupportUrl);
        // disableWelcomeDialogClose = true gives IsClosable false. With no keys the pair is (true,
        // false).
        Assert.Equal((false, true), (pdf.GetWelcomeDialogConfiguration().IsClosable, pdf.GetWelcomeDialogConfiguration().ShowsActivate));
        // The {0} slot takes the language in lower case, so "pt-BR" becomes "pt-br".
        Assert.Equal("https://plans.example/pt-br", pdf.GetPdfExtraPlansWhenDownloadOneOffUrl());
        // The account dashboard {0} takes only the language part, so "pt-BR" becomes "pt".
        Assert.Equal(("https://support.example", "https://account.example/pt", "https://drive.example", "https://new.example"), (pdf.GetContactSupportUrl(), pdf.GetAccountDashboardUrl(), pdf.GetMobiDriveDownloadUrl(), pdf.GetWhatIsNewUrl()));
        // ga4ApiSecret is also supplied, but only MeasurementID is asserted.
        Assert.Equal("G-PDF", pdf.GetAnalyticsConfig().MeasurementID);

        using var empty = new Apps();
        var factory = new GA4DefaultConfigFactory();
        // The default measurement ID depends on the store flag: the WPF default built with true,
        // or the UWP default when isMicrosoftStore is set.
        Assert.Equal(factory.GetWpfPdfExtraDefaultAnalyticsConfig(true).MeasurementID, empty.MobiPdf().GetAnalyticsConfig().MeasurementID);
        Assert.Equal(factory.GetUwpPdfExtraDefaultAnalyticsConfig().MeasurementID, empty.MobiPdf(isMicrosoftStore: true).GetAnalyticsConfig().MeasurementID);
        Assert.Equal((true, false), (empty.MobiPdf().GetWelcomeDialogConfiguration().IsClosable, empty.MobiPdf().GetWelcomeDialogConfiguration().ShowsActivate));
        Assert.Equal("https://pdfapp.example/en-us/pricing?referrer=downloadoneoff", empty.MobiPdf().GetPdfExtraPlansWhenDownloadOneOffUrl());
    }

    [Fact]
    public void FeatureSettingsAndNotificationsReadTheirKeysElseTheirDefaults()
    {
        // HunspellDictionariesUrl is set, yet the proofing config below is still the shared
        // Default instance.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["isTranslationEnabled"] = false, ["HunspellDictionariesUrl"] = "https://ignored.example", ["enforceBetaChannel"] = true, ["usePackageTemp"] = true,
            ["isCelloReferralEnabled"] = true, ["purchaseNotificationEnabled"] = true, ["msConnectPromotionsVersion"] = 3, ["abTestGroup"] = "C",
            ["openFileNotificationDismissSeconds"] = 5, ["useWebPaywall"] = true, ["webPaywallUrl"] = "https://paywall.example",
            ["userResearchIsEnabled"] = true, ["userResearchVersion"] = 1, ["userResearchDelayInDays"] = 1, ["userResearchInviteUrl"] = "https://research.example", ["userResearchLaunches"] = 1,
        });
        var pdf = apps.MobiPdf();
        Assert.False(pdf.GetIsTranslationEnabled());
        Assert.Same(ProofingOptionsConfiguration.Default, pdf.GetProofingOptionsConfig());
        Assert.Equal((true, true, true, true), (pdf.GetEnforceBetaChannel(), pdf.UsePackageTemp(), pdf.GetIsCelloReferralEnabled(), pdf.GetAbandonedPurchaseConfig().IsEnabled));
        // The integer 3 reads back as the uint 3u, and 5 seconds becomes a TimeSpan.
        Assert.Equal((3u, "C", TimeSpan.FromSeconds(5)), (pdf.GetMsConnectPromotionsVersion(), pdf.ABTestGroup, pdf.GetReceivedFilesNotificationDismissTime()));
        Assert.Equal("https://paywall.example", pdf.GetWebPaywallConfig().WebPaywallUrl);
        Assert.Equal("https://research.example", pdf.GetUserResearchConfig().InviteUrl);
        // No keys set these three here, so false is their default.
        Assert.Equal((false, false, false), (pdf.UseOldMonetizationImages, pdf.OfferEnabled, pdf.IsWinbackEnabled));

        using var empty = new Apps();
        pdf = empty.MobiPdf();
        Assert.True(pdf.GetIsTranslationEnabled());
        // With no keys, each of these getters returns its shared default instance by reference.
        Assert.Same(MsiMigrationCleanupConfig.DefaultMobiPDF, pdf.GetMigrationCleanupConfig());
        Assert.Same(FallbackOfferConfiguration.DefaultMobiPDF, pdf.GetFallbackOfferConfiguration());
        Assert.Same(UserResearchConfiguration.Default, pdf.GetUserResearchConfig());
        Assert.Same(ActivationNotificationConfiguration.DefaultFileNeverSavedMobiPdf, pdf.GetFileNeverSavedNotificationConfig());
        Assert.Same(ActivationNotificationConfiguration.DefaultFileNeverOpened, pdf.GetFileNeverOpenedNotificationConfig());
        Assert.False(pdf.GetQuickInvoiceConfiguration().IsEnabled);
        // With no key, ABTestGroup is string.Empty rather than null.
        Assert.Equal((false, false, string.Empty), (pdf.GetEnforceBetaChannel(), pdf.GetAbandonedPurchaseConfig().IsEnabled, pdf.ABTestGroup));
    }
}

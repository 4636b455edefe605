/*
 * Tests the office provider's configuration getters by writing chosen variables into the container
 * and checking each getter, then checking the fallback for missing or invalid values. InApps
 * builds numbered keys such as prefix0 and prefix1, and MultiplePlans reads one configuration from
 * a throwaway Apps. Many fallbacks use Assert.Same, so a getter must return the shared default
 * instance, not an equal copy. Partner, winback status and startup date are passed in through the
 * Apps factory parameters, not the container.
 */
using MiraLor.Partners;
using MiraLor.TagManager.Providers.ActivationNotifications;
using MiraLor.TagManager.Providers.QuickInvoice;
using MiraLor.Utils.Analytics;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.AutoTrial;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.GoPremium;
using OfficeSuite.TagManager.HappyFlow;
using OfficeSuite.TagManager.LoyaltyPromo;
using OfficeSuite.TagManager.MsiMigration;
using OfficeSuite.TagManager.MultiplePlans;
using OfficeSuite.TagManager.PartnerMonetization;
using OfficeSuite.TagManager.PersonalPromo;
using OfficeSuite.TagManager.RateProduct;
using OfficeSuite.TagManager.RateUs;
using OfficeSuite.TagManager.StartupLogin;
using OfficeSuite.TagManager.SurveyDuringUsage;
using OfficeSuite.TagManager.Translation;
using OfficeSuite.TagManager.Trial;
using OfficeSuite.TagManager.UserResearch;
using OfficeSuite.TagManager.ViewMode;
using Xunit;

namespace Program.Tests;

public class MobiOfficeTests
{
    /// <summary>
    /// Numbers the keys from 0 in argument order: InApps("x", "a", "b") gives x0 = "a" and x1 =
    /// "b".
    /// </summary>
    private static Dictionary<string, object> InApps(string prefix, params string[] inApps)
    {
        var variables = new Dictionary<string, object>();
        for (int i = 0; i < inApps.Length; i++)
            variables[$"{prefix}{i}"] = inApps[i];

        return variables;
    }

    /// <summary>
    /// The Apps is disposed on return; the configuration read before that is what the caller
    /// checks.
    /// </summary>
    private static MultiplePlansConfiguration MultiplePlans(Dictionary<string, object> variables, bool inWinback = false)
    {
        using var apps = new Apps(variables);
        return apps.MobiOffice(inWinback: inWinback).GetMultiplePlansConfig();
    }

    [Fact]
    public void PlansAndInAppsComeFromTheMultiplePlansKeys()
    {
        // Three main in-apps, the first written as "a|archived", and two alternatives, with "b" in
        // both lists.
        var variables = InApps("multiplePlansInApp", "a|archived", "b", "c")
            .Concat(InApps("multiplePlansAlternativeInApp", "b", "d")).ToDictionary();
        variables["multiplePlansMaxInApps"] = 3;
        variables["enableAlternativeInApps"] = true;
        variables["multiplePlansMaxAlternativeInApps"] = 2;
        variables["discountCode"] = "SAVE";
        using var apps = new Apps(variables);
        var office = apps.MobiOffice();

        var plans = office.GetMultiplePlansConfig();
        // "a|archived" is read back as "a".
        Assert.Equal(["a", "b", "c"], plans.InApps);
        Assert.True(plans.EnableAlternativeInApps);
        Assert.Equal(["b", "d"], plans.AlternativeInApps);
        Assert.Equal("SAVE", plans.DiscountCode);
        // InApps merges both lists without repeating "b", main ones first, and the featured in-app
        // is the first main one.
        Assert.Equal(["a", "b", "c", "d"], office.InApps());
        Assert.Equal("a", office.GetFeaturedInApp());
    }

    [Fact]
    public void InWinbackTheWinbackKeysAndDefaultAreUsed()
    {
        // Only winback in-apps are given, with no winBackIsEnabled key.
        var variables = InApps("winbackInApp", "w1", "w2", "w3");
        variables["multiplePlansMaxInApps"] = 3;

        // With winback status the winback keys are used; without it the same container has no main
        // in-apps and gives the default; an empty container in winback gives WinbackDefault.
        Assert.Equal(["w1", "w2", "w3"], MultiplePlans(variables, inWinback: true).InApps);
        Assert.Same(MultiplePlansConfiguration.Default, MultiplePlans(variables));
        Assert.Same(MultiplePlansConfiguration.WinbackDefault, MultiplePlans([], inWinback: true));

        // Turning winback off in the container overrides the status, so the plain default comes
        // back.
        variables["winBackIsEnabled"] = false;
        Assert.Same(MultiplePlansConfiguration.Default, MultiplePlans(variables, inWinback: true));
    }

    [Fact]
    public void TooFewInAppsOrAlternativesFallBackToTheDefault()
    {
        // Fewer in-apps than multiplePlansMaxInApps rejects the whole configuration: two given
        // against a maximum of 3.
        var twoInApps = InApps("multiplePlansInApp", "a", "b");
        twoInApps["multiplePlansMaxInApps"] = 3;
        Assert.Same(MultiplePlansConfiguration.Default, MultiplePlans(twoInApps));

        var oneAlternative = InApps("multiplePlansInApp", "a", "b", "c");
        oneAlternative["multiplePlansMaxInApps"] = 3;
        oneAlternative["enableAlternativeInApps"] = true;
        oneAlternative["multiplePlansMaxAlternativeInApps"] = 2;
        // Alternatives enabled with a maximum of 2 but only one given also rejects it; disabling
        // alternatives makes the same three main in-apps acceptable again.
        oneAlternative["multiplePlansAlternativeInApp0"] = "d";
        Assert.Same(MultiplePlansConfiguration.Default, MultiplePlans(oneAlternative));

        oneAlternative["enableAlternativeInApps"] = false;
        Assert.Equal(["a", "b", "c"], MultiplePlans(oneAlternative).InApps);
    }

    [Fact]
    public void TrialComesFromPartnerMonetizationThenAutoTrialThenTheTrialKeys()
    {
        // Auto-trial is enabled with its three in-apps, next to trial keys that would disable the
        // trial.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["autoTrialEnabled"] = true, ["autoTrialInApp"] = "auto.trial", ["autoTrialOneOffInApp"] = "one.off", ["autoTrialAddOnInApp"] = "add.on",
            ["trialIsEnabled_TrueOrFalse"] = false, ["trialStartFirstDisplay_MinutesAfterStartUp"] = 12,
        });
        // For the partner passed here the trial comes from that partner's default configuration
        // and is enabled, even though the container disables the plain trial.
        var partnerTrial = apps.MobiOffice(partner: PartnerName.Dalmeza).GetTrialConfig();
        Assert.True(partnerTrial.IsTrialEnabled);
        Assert.Equal(PartnerMonetizationWithTrialConfiguration.DalmezaDefault.TrialInApp, partnerTrial.TrialInApp);

        // With no partner the auto-trial in-app wins over the trial keys, and the one-off upsell
        // takes its two in-apps and 2 full-price days when that key is absent.
        var office = apps.MobiOffice();
        Assert.Equal("auto.trial", office.GetTrialConfig().TrialInApp);
        var upsell = office.GetOneOffUpsellConfiguration();
        Assert.Equal((true, "one.off", "add.on", 2), (upsell.IsEnabled, upsell.OneOffInApp, upsell.AddOnInApp, upsell.FullPriceDays));

        // Without auto-trial the plain keys give a disabled trial with a 12-minute first display
        // delay, and IsTrialEnabled follows it.
        using var plain = new Apps(new { trialIsEnabled_TrueOrFalse = false, trialStartFirstDisplay_MinutesAfterStartUp = 12 });
        var trial = plain.MobiOffice().GetTrialConfig();
        Assert.Equal((false, 12), (trial.IsTrialEnabled, trial.FirstDisplayDelayInMinutes));
        Assert.False(plain.MobiOffice().IsTrialEnabled);

        // An empty container returns the shared trial, upsell and go-premium defaults.
        using var empty = new Apps();
        Assert.Same(TrialConfiguration.Default, empty.MobiOffice().GetTrialConfig());
        Assert.Same(OneOffUpsellConfiguration.Default, empty.MobiOffice().GetOneOffUpsellConfiguration());
        Assert.Same(GoPremiumConfiguration.Default, empty.MobiOffice().GetGoPremiumConfig());
    }

    [Fact]
    public void OneOffUpsellNeedsEveryInAppAndKeepsFullPriceDaysAtLeastZero()
    {
        // autoTrialFullPriceDays -4 is raised to 0.
        using var negative = new Apps(new { autoTrialEnabled = true, autoTrialInApp = "t", autoTrialOneOffInApp = "o", autoTrialAddOnInApp = "a", autoTrialFullPriceDays = -4 });
        Assert.Equal(0, negative.MobiOffice().GetOneOffUpsellConfiguration().FullPriceDays);

        // An add-on in-app made of a single space counts as missing and rejects the upsell.
        using var noAddOn = new Apps(new { autoTrialEnabled = true, autoTrialInApp = "t", autoTrialOneOffInApp = "o", autoTrialAddOnInApp = " " });
        Assert.Same(OneOffUpsellConfiguration.Default, noAddOn.MobiOffice().GetOneOffUpsellConfiguration());
    }

    [Fact]
    public void PartnerMonetizationComesFromItsKeysElseFromThePartnersDefault()
    {
        // Every partner monetization key is filled, together with the go-premium keys.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["partnerUpgradeUrl"] = "https://partner.example/upgrade", ["isStandaloneTrialEnabled"] = true, ["standaloneTrialInApp"] = "partner.trial",
            ["trialRemainingDaysHighSeverityThreshold"] = 2, ["trialRemainingDaysNormalSeverityThreshold"] = 5,
            ["partnerHighDiscountPercent"] = 40, ["partnerHighDiscountCode"] = "HIGH", ["partnerNormalDiscountPercent"] = 20, ["partnerNormalDiscountCode"] = "NORMAL",
            ["goPremiumDisplayDialogVariable"] = false, ["goPremiumFrequencyVariable_InMinutes"] = 60, ["goPremiumViewsVariable"] = 4,
        });
        // With all keys present, this partner's configuration is read from the container.
        var office = apps.MobiOffice(partner: PartnerName.Pelsavex);
        var partner = office.GetPartnerMonetizationConfiguration();
        Assert.Equal(("https://partner.example/upgrade", "partner.trial", 2, 5), (partner.UpgradeUrl, partner.TrialInApp, partner.TrialRemainingDaysHighSeverityThreshold, partner.TrialRemainingDaysNormalSeverityThreshold));
        Assert.Equal((40, "HIGH", 20, "NORMAL"), (partner.HighDiscountPercent, partner.HighDiscountCode, partner.NormalDiscountPercent, partner.NormalDiscountCode));
        var goPremium = office.GetGoPremiumConfig();
        // goPremiumDisplayDialogVariable false disables the dialog, while frequency and views are
        // still read.
        Assert.Equal((false, 60, 4), (goPremium.IsEnabled, goPremium.FrequencyInMinutes, goPremium.MaxViews));

        using var empty = new Apps();
        // With an empty container, no partner gives Empty and the first partner gives its own
        // default, while the second partner makes the getter throw ArgumentOutOfRangeException.
        Assert.Same(PartnerMonetizationWithTrialConfiguration.Empty, empty.MobiOffice().GetPartnerMonetizationConfiguration());
        Assert.Same(PartnerMonetizationWithTrialConfiguration.DalmezaDefault, empty.MobiOffice(partner: PartnerName.Dalmeza).GetPartnerMonetizationConfiguration());
        Assert.Throws<ArgumentOutOfRangeException>(() => empty.MobiOffice(partner: PartnerName.Pelsavex).GetPartnerMonetizationConfiguration());
    }

    [Fact]
    public void PersonalPromoIsChosenByTheDaysSinceFirstStartup()
    {
        // Promo 1's day list "9, 1,5" is unsorted and contains a space; promo 2 runs only on day
        // 2.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["personalPromo1IsEnabled"] = true, ["personalPromo1DiscountCode"] = "P1", ["personalPromo1DiscountPercentage"] = 30, ["personalPromo1PromotionalDays"] = "9, 1,5",
            ["personalPromo2IsEnabled"] = true, ["personalPromo2DiscountCode"] = "P2", ["personalPromo2DiscountPercentage"] = 20, ["personalPromo2PromotionalDays"] = "2",
        });

        // Five days after startup falls on promo 1, and its days come back sorted as 1, 5, 9.
        var fifthDay = apps.MobiOffice(startup: DateTime.Today.AddDays(-5));
        Assert.Equal(("P1", 30), (fifthDay.GetPersonalPromoConfig().DiscountCode, fifthDay.GetPersonalPromoConfig().DiscountPercentage));
        Assert.Equal([1, 5, 9], fifthDay.GetPersonalPromoConfig().PromotionalDays);
        Assert.True(fifthDay.HasPersonalPromo);

        // Day 2 picks promo 2, day 3 matches neither so HasPersonalPromo is false, and no startup
        // date gives the default instance.
        Assert.Equal("P2", apps.MobiOffice(startup: DateTime.Today.AddDays(-2)).GetPersonalPromoConfig().DiscountCode);
        Assert.False(apps.MobiOffice(startup: DateTime.Today.AddDays(-3)).HasPersonalPromo);
        Assert.Same(PersonalPromoConfiguration.Default, apps.MobiOffice().GetPersonalPromoConfig());
    }

    [Fact]
    public void ABadPromotionalDaysListOrTwoPromosOnOneDayGiveNoPromo()
    {
        // Promo 1's list "5,x" has an unparsable entry, promo 2 runs on day 5, and promo 3 uses a
        // space-separated list.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["personalPromo1IsEnabled"] = true, ["personalPromo1DiscountCode"] = "P1", ["personalPromo1DiscountPercentage"] = 30, ["personalPromo1PromotionalDays"] = "5,x",
            ["personalPromo2IsEnabled"] = true, ["personalPromo2DiscountCode"] = "P2", ["personalPromo2DiscountPercentage"] = 20, ["personalPromo2PromotionalDays"] = "5",
            ["personalPromo3IsEnabled"] = true, ["personalPromo3DiscountCode"] = "P3", ["personalPromo3DiscountPercentage"] = 10, ["personalPromo3PromotionalDays"] = "6 7",
        });
        // The bad list takes promo 1 out entirely, so day 5 goes to promo 2 alone.
        Assert.Equal("P2", apps.MobiOffice(startup: DateTime.Today.AddDays(-5)).GetPersonalPromoConfig().DiscountCode);

        // Rewritten so two valid promos both claim day 5; a provider created after the rewrite
        // must then find no promo for that day.
        apps.Write(new Dictionary<string, object>
        {
            ["personalPromo1IsEnabled"] = true, ["personalPromo1DiscountCode"] = "P1", ["personalPromo1DiscountPercentage"] = 30, ["personalPromo1PromotionalDays"] = "5",
            ["personalPromo2IsEnabled"] = true, ["personalPromo2DiscountCode"] = "P2", ["personalPromo2DiscountPercentage"] = 20, ["personalPromo2PromotionalDays"] = "5",
        });
        Assert.False(apps.MobiOffice(startup: DateTime.Today.AddDays(-5)).HasPersonalPromo);
    }

    [Fact]
    public void WinbackAndOffersReadTheirKeys()
    {
        // winBackIsEnabled false outweighs the winback status passed in, so IsInWinback is false;
        // the offer codes and the trial-without-card flag come straight from their keys.
        using var apps = new Apps(new { winBackIsEnabled = false, lowOfferDiscountCode = "LOW", highOfferDiscountCode = "HIGH", trialWithoutCardOfferEnabled = true });
        var office = apps.MobiOffice(inWinback: true);
        Assert.False(office.IsWinbackEnabled);
        Assert.False(office.IsInWinback);
        Assert.Equal(("LOW", "HIGH", true), (office.LowOfferDiscountCode, office.HighOfferDiscountCode, office.OfferEnabled));

        using var empty = new Apps();
        // Without the key, IsInWinback follows the status passed in; the low offer code defaults
        // to empty and the offer to off.
        Assert.True(empty.MobiOffice(inWinback: true).IsInWinback);
        Assert.False(empty.MobiOffice(inWinback: false).IsInWinback);
        Assert.Equal((string.Empty, false), (empty.MobiOffice().LowOfferDiscountCode, empty.MobiOffice().OfferEnabled));
    }

    [Fact]
    public void PromotionConfigurationsReadTheirKeysElseTheirDefaults()
    {
        // loyaltyPromoDiscountPercentage is given as a string and kept as text;
        // quickInvoicePromoUrl has spaces around it.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["loyaltyPromoIsEnabled"] = true, ["loyaltyPromoDialogFrequencyDays"] = 10, ["loyaltyPromoOldSubscriptionThresholdDays"] = 100,
            ["loyaltyPromoUrl"] = "https://loyal.example", ["loyaltyPromoDiscountPercentage"] = "25",
            ["isFallbackOfferEnabled"] = true, ["installedDateThreshold"] = 3, ["lastSeenDateThreshold"] = 4, ["fallbackInApp"] = "fallback.inapp",
            ["useWebPaywall"] = true, ["webPaywallUrl"] = "https://paywall.example",
            ["quickInvoicePromoIsEnabled"] = true, ["quickInvoicePromoUrl"] = " https://invoice.example ",
        });
        var office = apps.MobiOffice();
        var loyalty = office.GetLoyaltyPromoConfig();
        Assert.Equal((true, 10, 100, "https://loyal.example", "25"), (loyalty.IsEnabled, loyalty.DialogFrequencyDays, loyalty.OldSubscriptionThresholdDays, loyalty.PromoUrl, loyalty.DiscountPercentage));
        var fallback = office.GetFallbackOfferConfiguration();
        Assert.Equal((true, 3, 4, "fallback.inapp"), (fallback.IsEnabled, fallback.InstalledDateThresholdInDays, fallback.LastSeenDateThresholdInDays, fallback.FallbackFeature));
        Assert.Equal((true, "https://paywall.example"), (office.GetWebPaywallConfig().UseWebPaywall, office.GetWebPaywallConfig().WebPaywallUrl));
        // The quick-invoice URL is returned trimmed.
        Assert.Equal((true, "https://invoice.example"), (office.GetQuickInvoiceConfiguration().IsEnabled, office.GetQuickInvoiceConfiguration().Url));

        // A blank fallback in-app and a quick-invoice URL without a scheme reject those two
        // configurations; the loyalty and web-paywall ones fall back because their keys are
        // absent.
        using var invalid = new Apps(new { isFallbackOfferEnabled = true, installedDateThreshold = 3, lastSeenDateThreshold = 4, fallbackInApp = " ", quickInvoicePromoIsEnabled = true, quickInvoicePromoUrl = "invoice.example" });
        Assert.Same(FallbackOfferConfiguration.DefaultMobiOffice, invalid.MobiOffice().GetFallbackOfferConfiguration());
        Assert.Same(QuickInvoiceConfiguration.Default, invalid.MobiOffice().GetQuickInvoiceConfiguration());
        Assert.Same(LoyaltyPromoConfiguration.DefaultMobiOffice, invalid.MobiOffice().GetLoyaltyPromoConfig());
        Assert.Same(WebPaywallConfig.Default, invalid.MobiOffice().GetWebPaywallConfig());
    }

    [Fact]
    public void HappyFlowRateUsReadsItsKeysWithUrlFallbacks()
    {
        // The UWP negative URL is not a URL, and doNotShowAfterCloseDays is 0.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["rateUsIsEnabled"] = true, ["rateUsCustomerType"] = "premium", ["rateUsDelayDays"] = 2, ["rateUsProductLaunches"] = 4, ["rateUsSurveyVersion"] = 3,
            ["rateUsNegativeUrl"] = "https://negative.example", ["rateUsNegativeUrlUwp"] = "not a url", ["rateUsPositiveAnonymousUrl"] = "https://positive.example",
            ["doNotShowAfterCloseDays"] = 0, ["rateUsReviewProvider"] = "trustpilot",
        });
        var rateUs = apps.MobiOffice().GetHappyFlowRateUsConfig();

        // Lower-case customer type and review provider strings still map to their enum members.
        Assert.Equal((true, CustomerType.Premium, 3, 2, 4), (rateUs.IsEnabled, rateUs.CustomerType, rateUs.SurveyVersion, rateUs.DelayDays, rateUs.ProductLaunches));
        Assert.Equal(ReviewProvider.Trustpilot, rateUs.ReviewProvider);
        // The invalid UWP URL falls back to the main negative URL, the WPF variant takes it as
        // well, and the WPF positive URL takes the anonymous one.
        Assert.Equal("https://negative.example", rateUs.RateUsNegativeUrl);
        Assert.Equal("https://negative.example", rateUs.RateUsNegativeUrlUwp);
        Assert.Equal("https://negative.example", rateUs.RateUsNegativeUrlWpf);
        Assert.Equal("https://positive.example", rateUs.RateUsPositiveAnonymousUrlWpf);
        // Zero is kept for the close delay, and the positive-rate delay is -1 when its key is
        // absent.
        Assert.Equal((0, -1), (rateUs.DoNotShowAfterCloseDays, rateUs.DoNotShowAfterPositiveRateDays));
        // The plain rate-us configuration shares the negative URL with the happy-flow one.
        Assert.Equal(rateUs.RateUsNegativeUrl, apps.MobiOffice().GetRateUsConfig().RateUsNegativeUrl);
    }

    [Fact]
    public void HappyFlowRateUsIsDisabledByAnInvalidKeyAndTakesOnlyItsOwnProvidersDefaultUrl()
    {
        var defaults = RateUsConfiguration.OfficeHappyFlowDefault;
        // A customer type of "3" is not accepted, which disables the configuration while its URLs
        // come from the happy-flow default.
        using var undefinedCustomer = new Apps(new { rateUsIsEnabled = true, rateUsCustomerType = "3", rateUsDelayDays = 2, rateUsProductLaunches = 4, rateUsSurveyVersion = 3 });
        var rateUs = undefinedCustomer.MobiOffice().GetHappyFlowRateUsConfig();
        Assert.False(rateUs.IsEnabled);
        Assert.Equal(defaults.RateUsPositiveAnonymousUrl, rateUs.RateUsPositiveAnonymousUrl);
        Assert.Equal(defaults.RateUsNegativeUrlAmazon, rateUs.RateUsNegativeUrlAmazon);
        Assert.True(rateUs.HasValidUwpRateUsLink);

        // A negative delay disables it as well; with a review provider given, the anonymous
        // positive URL comes back empty instead of the default.
        using var negativeDelay = new Apps(new { rateUsIsEnabled = true, rateUsCustomerType = "free", rateUsDelayDays = -1, rateUsProductLaunches = 4, rateUsSurveyVersion = 3, rateUsReviewProvider = "Trustpilot" });
        rateUs = negativeDelay.MobiOffice().GetHappyFlowRateUsConfig();
        Assert.False(rateUs.IsEnabled);
        Assert.Equal(string.Empty, rateUs.RateUsPositiveAnonymousUrl);
    }

    [Fact]
    public void StoreRatingSurveyAndResearchReadTheirKeysElseTheirDefaults()
    {
        // Forced versions are given as strings, and the survey counts are later compared as
        // unsigned values.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["storeRateUsIsEnabled"] = true, ["storeRateUsCustomerType"] = "Premium", ["storeRateUsDelayDays"] = 1, ["storeRateUsNegativeUrl"] = "https://store.example",
            ["storeRateUsProductLaunches"] = 3, ["storeRateUsRateForcedVersion"] = "1.2.3",
            ["AmazonRateDialogEnabled"] = true, ["AmazonRateDialogMaxViews"] = 2, ["AmazonRateDialogMinNumberOfLaunches"] = 6, ["AmazonRateDialogMinNumberOfDaysSinceFirstLaunch"] = 8, ["AmazonRateDialogForcedVersion"] = "2.0",
            ["surveyDuringUsageIsEnabled"] = true, ["surveyDuringUsageMinNumberOfLaunches"] = 1, ["surveyDuringUsageMinNumberOfDaysSinceFirstLaunch"] = 2, ["surveyDuringUsagePremiumLink"] = "https://premium.example",
            ["surveyDuringUsageFreeLink"] = "https://free.example", ["surveyDuringUsageMaxCloseClickCount"] = 3, ["surveyDuringUsageCloseClickTimeoutInDays"] = 4, ["surveyDuringUsageVersion"] = 5, ["surveyDuringUsageForceSurvey"] = true,
            ["userResearchIsEnabled"] = true, ["userResearchVersion"] = 2, ["userResearchDelayInDays"] = 3, ["userResearchInviteUrl"] = "https://research.example", ["userResearchLaunches"] = 4,
        });
        var office = apps.MobiOffice();
        var store = office.GetStoreRateUsConfig();
        // "1.2.3" becomes Version(1, 2, 3).
        Assert.Equal((true, CustomerType.Premium, new Version(1, 2, 3), 1, "https://store.example", 3), (store.IsEnabled, store.CustomerType, store.ForcedVersion, store.DelayDays, store.NegativeUrl, store.ProductLaunches));
        var rate = office.GetRateConfig();
        Assert.Equal((true, 2, 6, 8, new Version(2, 0)), (rate.IsEnabled, rate.MaxViews, rate.MinLaunches, rate.MinDaysSinceFirstLaunch, rate.ForcedVersion));
        var survey = office.GetSurveyDuringUsageConfig();
        // The survey getter returns its counts as uint, hence the u suffixes.
        Assert.Equal((1u, 2u, "https://premium.example", "https://free.example", 3u, 4u, 5u, true), (survey.MinLaunchesCount, survey.MinDaysSinceFirstLaunchCount, survey.PremiumLink, survey.FreeLink, survey.MaxCloseClickCount, survey.CloseClickTimeoutInDays, survey.Version, survey.ForceSurvey));
        var research = office.GetUserResearchConfig();
        Assert.Equal((true, 2, 3, "https://research.example", 4), (research.IsEnabled, research.Version, research.DelayInDays, research.InviteUrl, research.Launches));

        // With customer type Free and 0 product launches the store rating falls back to its store
        // default, and the other three fall back because their keys are absent.
        using var invalid = new Apps(new { storeRateUsIsEnabled = true, storeRateUsCustomerType = "Free", storeRateUsDelayDays = 1, storeRateUsNegativeUrl = "https://store.example", storeRateUsProductLaunches = 0 });
        Assert.Same(StoreRateUsConfiguration.AmazonStoreDefault, invalid.MobiOffice().GetStoreRateUsConfig());
        Assert.Same(RateProductConfiguration.AmazonStoreDefault, invalid.MobiOffice().GetRateConfig());
        Assert.Same(SurveyDuringUsageConfiguration.Default, invalid.MobiOffice().GetSurveyDuringUsageConfig());
        Assert.Same(UserResearchConfiguration.Default, invalid.MobiOffice().GetUserResearchConfig());
    }

    [Fact]
    public void LinksReadTheirKeysAndFillInTheWebLanguageCode()
    {
        // Templates containing {0} receive the web language code, and whatIsNewUrl has spaces
        // around it.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["accountDashboardUrl"] = "https://account.example/{0}", ["contactSupportUrl"] = "https://support.example", ["officesuite2020DownloadUrl"] = "https://download.example/{0}/2020",
            ["officeSuitePlansWhenDownloadOneOffUrl"] = "https://plans.example/{0}", ["pdfExtraDownloadUrl"] = "https://pdf.example", ["mobiDriveDownloadUrl"] = "https://drive.example",
            ["whatIsNewUrl"] = " https://new.example ", ["helpCenterUrl"] = "https://help.example", ["blogUrl"] = "https://blog.example", ["inAppFeedbackRecorderEnabled"] = true,
        });
        var office = apps.MobiOffice(language: "ja-JP");
        // ja-JP becomes "jp"; the 2021 download URL has no key and uses its built-in template.
        Assert.Equal("https://account.example/jp", office.GetAccountDashboardUrl());
        Assert.Equal("https://download.example/jp/2020", office.GetOfficeSuite2020DownloadUrl());
        Assert.Equal("https://office-app.example/jp/download-2021", office.GetOfficeSuite2021DownloadUrl());
        Assert.Equal("https://plans.example/jp", office.GetOfficeSuitePlansWhenDownloadOneOffUrl());
        Assert.Equal(("https://pdf.example", "https://drive.example"), (office.GetPdfExtraDownloadUrl(), office.GetMobiDriveDownloadUrl()));
        Assert.Equal("https://support.example", office.GetContactSupportUrl());
        // whatIsNewUrl comes back trimmed.
        Assert.Equal("https://new.example", office.GetWhatIsNewUrl());
        // The language passed to GetHelpCenterConfig does not change the configured URLs.
        var help = office.GetHelpCenterConfig("de-DE");
        Assert.Equal(("https://help.example", "https://blog.example", "https://support.example", true), (help.HelpCenterUrl, help.BlogUrl, help.ContactSupportUrl, help.IsInAppFeedbackRecorderEnabled));

        // An ftp URL is refused and reads as empty, zh-CN becomes "cn" in the default account
        // dashboard URL, and with no contactSupportUrl key the help center uses the default.
        using var invalid = new Apps(new { whatIsNewUrl = "ftp://new.example" });
        office = invalid.MobiOffice(language: "zh-CN");
        Assert.Equal(string.Empty, office.GetWhatIsNewUrl());
        Assert.Equal("https://accounts.vendor.example/cn", office.GetAccountDashboardUrl());
        Assert.Equal(MiraLor.TagManager.Providers.HelpCenter.MobiOfficeHelpCenterConfiguration.DefaultContactSupportUrl, office.GetHelpCenterConfig("en-US").ContactSupportUrl);
    }

    [Fact]
    public void CartLinksFallBackUrlByUrlAndKeepTheRemoteCartVersion()
    {
        // cartUrl and cartRedirect feed the in-app cart links, and webCartVersion has spaces
        // around it.
        using var apps = new Apps(new { cartUrl = "https://cart.example", cartRedirect = "/done", webCartVersion = " 3 ", useWebCart = true, webCartTimeoutInMinutes = 5 });
        var office = apps.MobiOffice(language: "de-DE");
        var inApp = office.GetInAppCartLinksConfig();
        // The plan-upgrade URL falls back to the cart URL, and the language code stays whole.
        Assert.Equal(("https://cart.example", "https://cart.example", "/done", "de-DE"), (inApp.CartUrl, inApp.CartUrlForPlanUpgrade, inApp.RedirectPath, inApp.LanguageCode));
        var web = office.GetWebCartLinksConfig();
        // The web cart ignores cartUrl and keeps its own default, while the version is trimmed to
        // "3".
        Assert.Equal((WebCartLinksConfig.DefaultCartUrl, "3"), (web.CartUrl, web.CartVersion));
        Assert.Equal((true, 5), (office.UseWebCart, office.WebCartTimeoutInMinutes));

        // Only the web cart URLs are set, so the web cart reads them with the default version, the
        // in-app cart keeps its default, and the web cart stays off with a 15-minute timeout.
        using var webUrl = new Apps(new { webCartUrl = "https://web.example", webCartUrlForPlanUpgrade = "https://upgrade.example" });
        web = webUrl.MobiOffice().GetWebCartLinksConfig();
        Assert.Equal(("https://web.example", "https://upgrade.example", WebCartLinksConfig.DefaultCartVersion), (web.CartUrl, web.CartUrlForPlanUpgrade, web.CartVersion));
        Assert.Equal(InAppCartLinksConfig.DefaultCartUrl, webUrl.MobiOffice().GetInAppCartLinksConfig().CartUrl);
        Assert.Equal((false, 15), (webUrl.MobiOffice().UseWebCart, webUrl.MobiOffice().WebCartTimeoutInMinutes));
    }

    [Fact]
    public void FeatureSettingsReadTheirKeys()
    {
        // fileSizeLimit is a numeric string, and the export formats are written in different
        // letter cases.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["enableViewMode"] = true, ["signInToEdit"] = true, ["showOnboarding"] = true, ["isOnboardingClosable"] = false, ["showPaywallActivate"] = true,
            ["IsSaveWithWatermarkEnabled"] = true, ["autoSaveEnabled"] = true, ["startupLoginIsEnabled"] = true, ["startupLoginMaxViews"] = 2, ["startupLoginFrequency"] = 3,
            ["mailTranslationsApiKey"] = "key", ["mailTranslationsMaxSymbolsPerMail"] = 10, ["mailTranslationsMaxSymbolsPerUser"] = 20, ["graphMigrationEnabled"] = true,
            ["isTranslationEnabled"] = true, ["pagesCountLimit"] = 7, ["fileSizeLimit"] = "1048576", ["HunspellDictionariesUrl"] = "https://dictionaries.example",
            ["exportPdfToWordFormat"] = "doc", ["exportPdfToExcelFormat"] = "XLS", ["wordPageLayoutVersion"] = 2, ["usePackageTemp"] = true, ["enforceBetaChannel"] = true,
            ["emailConsentEnabled"] = true, ["emailConsentCountries"] = "BG", ["isCelloReferralEnabled"] = true, ["abTestGroup"] = "B", ["UseOldMonetizationImages"] = true,
            ["msConnectPromotionsVersion"] = 4, ["MsiMigrationCleanupDialogFrequencyInMinutes"] = 60, ["MsiMigrationCleanupDialogMaxViews"] = 2,
            ["MsiMigrationWelcomeStepMaxViews"] = 1, ["MsiMigrationAnimationUrl"] = "https://animation.example",
        });
        var office = apps.MobiOffice();
        // IsSignInToEditDialogEnabled is false because no key here sets it.
        Assert.Equal((true, true, false), (office.GetViewModeConfig().EnableViewMode, office.GetViewModeConfig().IsSignInToEdit, office.GetViewModeConfig().IsSignInToEditDialogEnabled));
        Assert.Equal((true, false, true), (office.GetOnboardingConfig().ShowOnboarding, office.GetOnboardingConfig().IsOnboardingClosable, office.GetOnboardingConfig().ShowsActivate));
        Assert.True(office.GetSaveConfig().IsSaveWithWatermarkEnabled);
        Assert.True(office.GetAutoSaveConfig().IsEnabled);
        Assert.Equal((true, 2, 3), (office.GetStartupLoginConfig().IsEnabled, office.GetStartupLoginConfig().MaxViewsCount, office.GetStartupLoginConfig().Frequency));
        Assert.Equal(("key", 10, 20), (office.GetMailTranslationsConfig().ApiKey, office.GetMailTranslationsConfig().MaxSymbolsPerMail, office.GetMailTranslationsConfig().MaxSymbolsPerUser));
        Assert.True(office.GetGraphMigrationConfig().IsEnabled);
        Assert.True(office.GetIsTranslationEnabled());
        // The string "1048576" is parsed to 1048576L.
        Assert.Equal((1048576L, 7), (office.GetPDFTranslationConfiguration().FileSizeLimit, office.GetPDFTranslationConfiguration().PagesCountLimit));
        Assert.Equal("https://dictionaries.example", office.GetProofingOptionsConfig().HunspellDictionariesUrl);
        // "doc" and "XLS" are accepted and returned as written.
        Assert.Equal(("doc", "XLS"), (office.GetExportToWordFormat(), office.GetExportToExcelFormat()));
        Assert.Equal((2, true, true), (office.GetWordPageLayoutVersion(), office.UsePackageTemp(), office.GetEnforceBetaChannel()));
        Assert.Equal((true, "BG"), (office.IsEmailConsentEnabled, office.EmailConsentCountries));
        // msConnectPromotionsVersion comes back as uint 4.
        Assert.Equal((true, "B", true, 4u), (office.GetIsCelloReferralEnabled(), office.ABTestGroup, office.UseOldMonetizationImages, office.GetMsConnectPromotionsVersion()));
        var migration = office.GetMigrationCleanupConfig();
        Assert.Equal((60, 2, 1, "https://animation.example"), (migration.FrequencyInMinutes, migration.MaxViews, migration.WelcomeStepMaxViews, migration.AnimationUrl));
    }

    [Fact]
    public void FeatureSettingsFallBackToTheirDefaults()
    {
        // showOnboarding alone does not make an onboarding configuration, and fileSizeLimit "big"
        // cannot be parsed, so PDF translation falls back despite its other keys; "3" and "pptx"
        // are not accepted as export formats.
        using var apps = new Apps(new { showOnboarding = true, isTranslationEnabled = true, pagesCountLimit = 7, fileSizeLimit = "big", exportPdfToWordFormat = "3", exportPdfToExcelFormat = "pptx" });
        var office = apps.MobiOffice();
        Assert.Same(ViewModeConfiguration.Default, office.GetViewModeConfig());
        Assert.Same(OnboardingConfiguration.Default, office.GetOnboardingConfig());
        Assert.False(office.GetSaveConfig().IsSaveWithWatermarkEnabled);
        Assert.Same(StartupLoginConfiguration.Default, office.GetStartupLoginConfig());
        Assert.Same(PDFTranslationConfiguration.Default, office.GetPDFTranslationConfiguration());
        Assert.Equal(("DOCX", "XLSX"), (office.GetExportToWordFormat(), office.GetExportToExcelFormat()));
        // Word page layout defaults to 1, and the other switches default to off.
        Assert.Equal((1, false, false, false), (office.GetWordPageLayoutVersion(), office.UsePackageTemp(), office.GetEnforceBetaChannel(), office.IsEmailConsentEnabled));
        // The default email consent countries form a semicolon-separated list that includes SI.
        Assert.Contains("SI", office.EmailConsentCountries.Split(';'));
        Assert.Equal((false, string.Empty, false, 0u), (office.GetIsCelloReferralEnabled(), office.ABTestGroup, office.UseOldMonetizationImages, office.GetMsConnectPromotionsVersion()));
        Assert.Same(MsiMigrationCleanupConfig.DefaultMobiOffice, office.GetMigrationCleanupConfig());
    }

    [Fact]
    public void NotificationsAndAnalyticsReadTheirKeysElseTheirDefaults()
    {
        // Three notification groups, each with enabled, delay, frequency, count and dismiss keys.
        using var apps = new Apps(new Dictionary<string, object>
        {
            ["fileNeverOpenedNotificationIsEnabled"] = true, ["fileNeverOpenedNotificationDelayMinutes"] = 10, ["fileNeverOpenedNotificationFrequencyMinutes"] = 20,
            ["fileNeverOpenedNotificationMaxCount"] = 2, ["fileNeverOpenedNotificationAutoDismissSeconds"] = 30,
            ["fileNeverSavedNotificationIsEnabled"] = true, ["fileNeverSavedNotificationDelayMinutes"] = 1, ["fileNeverSavedNotificationFrequencyMinutes"] = 2,
            ["fileNeverSavedNotificationMaxCount"] = 3, ["fileNeverSavedNotificationAutoDismissSeconds"] = 4,
            ["habitNotificationIsEnabled"] = true, ["habitNotificationDelayMinutes"] = 0, ["habitNotificationFrequencyMinutes"] = 1,
            ["habitNotificationMaxCount"] = 1, ["habitNotificationAutoDismissSeconds"] = 1,
            ["openFileNotificationDismissSeconds"] = 45, ["purchaseNotificationEnabled"] = true, ["ga4MeasurementID"] = "G-REMOTE", ["ga4ApiSecret"] = "remote-secret",
        });
        var office = apps.MobiOffice();
        var opened = office.GetFileNeverOpenedNotificationConfig();
        // The minute and second keys become TimeSpans.
        Assert.Equal((true, TimeSpan.FromMinutes(10), TimeSpan.FromMinutes(20), 2, TimeSpan.FromSeconds(30)), (opened.IsEnabled, opened.InitialDelay, opened.RepeatInterval, opened.MaxDisplayCount, opened.AutoDismiss));
        Assert.Equal(3, office.GetFileNeverSavedNotificationConfig().MaxDisplayCount);
        // The habit values, with their zero delay, are not taken, and the shared habit default
        // comes back.
        Assert.Same(ActivationNotificationConfiguration.DefaultHabit, office.GetHabitNotificationConfig());
        // openFileNotificationDismissSeconds 45 becomes the received-files dismiss time.
        Assert.Equal(TimeSpan.FromSeconds(45), office.GetReceivedFilesNotificationDismissTime());
        Assert.True(office.GetAbandonedPurchaseConfig().IsEnabled);
        Assert.Equal(("G-REMOTE", "remote-secret"), (office.GetAnalyticsConfig().MeasurementID, office.GetAnalyticsConfig().ApiSecret));

        // A negative dismiss time gives 20 seconds; absent keys give the never-saved default, a
        // disabled abandoned-purchase configuration and the default analytics measurement ID.
        using var empty = new Apps(new { openFileNotificationDismissSeconds = -1 });
        office = empty.MobiOffice();
        Assert.Same(ActivationNotificationConfiguration.DefaultFileNeverSavedMobiOffice, office.GetFileNeverSavedNotificationConfig());
        Assert.Equal(TimeSpan.FromSeconds(20), office.GetReceivedFilesNotificationDismissTime());
        Assert.False(office.GetAbandonedPurchaseConfig().IsEnabled);
        Assert.Equal(new GA4DefaultConfigFactory().GetWpfOfficeSuiteDefaultAnalyticsConfig(true).MeasurementID, office.GetAnalyticsConfig().MeasurementID);
    }
}

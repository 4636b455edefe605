/*
 * Checks that the analytics, trial, plans, save, partner and language providers return the values
 * these tests expect. The analytics test feeds one anonymous settings object to two configuration
 * providers and reads the result directly and through an adapter. The other tests call
 * parameterless providers, partner checks and static language mappings.
 */
using MiraLor.Controls.Dialogs.MultiplePlans;
using MiraLor.Controls.Dialogs.Trial.TrialConfigProvider;
using MiraLor.Partners;
using MiraLor.TagManager.Providers;
using MiraLor.TagManager.Providers.GoogleAnalytics;
using MiraLor.TagManager.Providers.Save;
using PDFEditorApp.TagManager.Configurations;
using Stubs;
using Xunit;

namespace Program.Tests;

public class StandaloneTests
{
    [Fact]
    public void AnalyticsAdaptersCarryTheTagManagersIdAndSecret()
    {
        // Both providers below read from this one stub, which is disposed when the test ends, so
        // both results must show the same measurement ID and secret.
        using var apps = new Apps(new { ga4MeasurementID = "G-123", ga4ApiSecret = "secret" });
        var configuration = new TagManagerAnalyticsConfigurationProvider(apps.Drive()).GetConfiguration();
        Assert.Equal(("G-123", "secret"), (configuration.MeasurementId, configuration.ApiSecret));

        // The adapter names its field MeasurementID rather than MeasurementId, and it must pass
        // both values through unchanged.
        var adapted = new SideLoadingAnalyticsAdapter(new TagManagerAnalyticsConfigurationProvider(apps.MobiPdf())).GetAnalyticsConfig();
        Assert.Equal(("G-123", "secret"), (adapted.MeasurementID, adapted.ApiSecret));
    }

    [Fact]
    public void FixedProvidersAnswerDisabled()
    {
        var trial = new DisabledTrialConfigProvider();
        Assert.False(trial.IsTrialEnabled);
        Assert.False(trial.GetTrialConfig().IsTrialEnabled);

        var plans = new DisabledMultiplePlansConfigProvider().GetMultiplePlansConfig();
        Assert.Empty(plans.InApps);
        Assert.Empty(plans.AlternativeInApps);
        Assert.False(plans.EnableAlternativeInApps);

        Assert.False(new DefaultSaveConfigurationProvider().GetSaveConfig().IsSaveWithWatermarkEnabled);
    }

    [Fact]
    public void OnlyDalmezaUsesCustomMonetizationAndOnlyKeyRequiredRetailNeedsAKey()
    {
        // The instance and extension forms are both asserted, so they must agree for the same
        // partner.
        Assert.True(new PartnerProvider(PartnerName.Dalmeza).ShouldUseCustomMonetization());
        Assert.False(new PartnerProvider(PartnerName.Pelsavex).ShouldUseCustomMonetization());
        Assert.False(new PartnerProvider(PartnerName.None).ShouldUseCustomMonetization());
        Assert.True(PartnerName.Dalmeza.ShouldUseCustomMonetization());
        Assert.False(PartnerName.KeyRequiredRetail.ShouldUseCustomMonetization());
        Assert.True(PartnerName.KeyRequiredRetail.IsActivationKeyRequired());
        Assert.False(PartnerName.Dalmeza.IsActivationKeyRequired());
    }

    /// <summary>
    /// The two mappings differ: ja-JP gives "ja-jp" but "jp", and ar-EG gives "ar-ar". Unlisted or
    /// malformed codes such as cs-CZ and "x" fall back to en-us and en.
    /// </summary>
    [Theory]
    [InlineData("de-DE", "de-de", "de")]
    [InlineData("ar-EG", "ar-ar", "ar")]
    [InlineData("ja-JP", "ja-jp", "jp")]
    [InlineData("zh-CN", "zh-cn", "cn")]
    [InlineData("cs-CZ", "en-us", "en")]
    [InlineData("pl-PL", "en-us", "en")]
    [InlineData("x", "en-us", "en")]
    public void LanguageCodesMapToTheWebsitesCodes(string displayCode, string webCardCode, string webLanguageCode)
    {
        Assert.Equal(webCardCode, WebCardLanguage.For(displayCode));
        Assert.Equal(webLanguageCode, TagManagerConfigProvider.ToWebLanguageCode(displayCode));
    }
}

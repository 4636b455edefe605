/*
 * Exposes Tag Manager values through many application configuration interfaces on top of the base
 * TagManagerConfigProvider. Most getters take a fresh MsTagManager snapshot on every call and hand
 * it to a base *OrDefault helper, together with an app-specific fallback default where the helper
 * accepts one. A few getters read keys directly: the cart and support URLs, abandoned purchase,
 * and the long-term free user promo settings. The promo getters pass raw zeros or nulls to
 * configuration constructors that apply the defaults. Two constructor flags affect only which
 * analytics default is chosen; nothing is cached, so each call reflects Tag Manager values at call
 * time.
 */
using System;
using MiraLor.Controls.Dialogs.GoPremium;
using MiraLor.Controls.Dialogs.PersonalPromo;
using MiraLor.Controls.Dialogs.Trial;
using MiraLor.TagManager.Providers;
using MiraLor.TagManager.Providers.ABTests;
using MiraLor.TagManager.Providers.ActivationNotifications;
using MiraLor.TagManager.Providers.AppLinks;
using MiraLor.TagManager.Providers.GoogleAnalytics;
using MiraLor.TagManager.Providers.PurchaseNotification;
using MiraLor.TagManager.Providers.Promotions;
using MiraLor.TagManager.Providers.RateUs;
using MiraLor.TagManager.Providers.StartupLogin;
using MiraLor.Utils.Analytics;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.GoPremium;
using OfficeSuite.TagManager.GoogleAnalytics;
using OfficeSuite.TagManager.MsTagManager;
using OfficeSuite.TagManager.MsTagManager.Types;
using OfficeSuite.TagManager.PurchaseNotification;
using OfficeSuite.TagManager.RateUs;
using OfficeSuite.TagManager.StartupLogin;
using OfficeSuite.TagManager.Trial;
using PDFEditor.Apps.Common.TagManager.Configurations;
using GoPremiumConfigProvider = MiraLor.Controls.Dialogs.GoPremium.GoPremiumConfigProvider;
using TrialConfigProvider = MiraLor.Controls.Dialogs.Trial.TrialConfigProvider;
using ILogger = QuareFen.Core.Contracts.Interfaces.ILogger;
using LongTermFreeUserPromoConfiguration = PDFEditor.Apps.Common.TagManager.Configurations.LongTermFreeUserPromoConfiguration;
using LongTermFreeUserPromoNotificationConfiguration = PDFEditor.Apps.Common.TagManager.Configurations.LongTermFreeUserPromoNotificationConfiguration;

namespace PDFEditor.Apps.Common.TagManager
{
    public class PdfExtraTagManagerConfigProviderCommon : TagManagerConfigProvider,
        IABTestGroup,
        GoPremiumConfigProvider.IGoPremiumConfigurationProvider,
        TrialConfigProvider.ITrialConfigurationProvider,
        ITrialConfig,
        IChangeable,
        IStartupLoginConfigurationProvider,
        IGoogleAnalyticsConfig,
        IAppLinksConfigProvider,
        IPdfExtraAppLinksConfigProvider,
        IRateUsConfigurationProvider,
        IPersonalPromoAdmission,
        ILongTermFreeUserPromoConfigProvider,
        ILongTermFreeUserPromoNotificationConfigProvider,
        ICartLinksConfigProvider,
        IAbandonedPurchaseConfigProvider,
        IPromotionsVersionConfigProvider,
        IFireBaseConfig,
        IFileNeverOpenedNotificationConfigProvider,
        IFileNeverSavedNotificationConfigProvider,
        IHabitNotificationConfigProvider,
        MiraLor.TagManager.Providers.ReceivedFilesNotification.IReceivedFilesNotificationConfigProvider
    {
        /// <summary>
        /// Set once in the constructor and read only by GetAnalyticsConfig, where it chooses
        /// between the UWP and WPF analytics defaults.
        /// </summary>
        private readonly bool isMicrosoftStore;
        /// <summary>
        /// Reaches only the WPF analytics default factory. The Microsoft Store branch ignores it.
        /// </summary>
        private readonly bool isProductionEnvironment;

        /// <summary>
        /// The two flags are stored for GetAnalyticsConfig. Every other dependency goes unchanged
        /// to the base constructor, which supplies MsTagManager and languageProvider to the getters
        /// below.
        /// </summary>
        public PdfExtraTagManagerConfigProviderCommon(
            Func<Owned<ITagManagerProxy>> createMsTagManager,
            IDispatcher dispatcher,
            IQuarefenRegistries registries,
            IFourLetterLanguageProvider languageProvider,
            ILogger logger,
            bool isMicrosoftStore,
            bool isProductionEnvironment)
            : base(createMsTagManager, dispatcher, registries, languageProvider, logger, true)
        {
            this.isMicrosoftStore = isMicrosoftStore;
            this.isProductionEnvironment = isProductionEnvironment;
        }

        // IABTestGroup

        public string ABTestGroup => GetMsTagManagerAbTestGroupOrDefault();

        // ITrialConfigProvider

        public bool IsTrialEnabled => GetTrialConfig().IsTrialEnabled;

        /// <summary>
        /// Personal promo admission is fixed to false, whatever Tag Manager holds.
        /// </summary>
        public bool HasPersonalPromo => false;

        /// <summary>
        /// Delegates with no app-specific fallback, unlike the Go Premium and trial getters, which
        /// pass a PdfExtra default.
        /// </summary>
        public bool UseWebCart => UseWebCartOrDefault();

        public string GetWhatIsNewUrl() => GetWhatIsNewUrlOrDefault();

        public TimeSpan GetReceivedFilesNotificationDismissTime() => GetReceivedFilesNotificationDismissTimeOrDefault();

        // IGoPremiumConfigProvider

        public GoPremiumConfiguration GetGoPremiumConfig()
        {
            // A new snapshot is taken on every call, so the result is never cached here.
            // DefaultPdfExtra is the fallback handed to the base helper.
            return GetGoPremiumConfigurationOrDefault(MsTagManager.Snapshot(), GoPremiumConfiguration.DefaultPdfExtra);
        }

        // ITrialConfigProvider

        public TrialConfiguration GetTrialConfig()
        {
            // IsTrialEnabled is read through this method, so every read of that property also
            // takes a new snapshot and builds a full TrialConfiguration.
            return GetTrialConfigurationOrDefault(MsTagManager.Snapshot(), TrialConfiguration.DefaultPdfExtra);
        }

        //IStartupLoginConfigurationProvider

        public StartupLoginConfiguration GetStartupLoginConfig()
        {
            return GetStartupLoginConfigOrDefault(MsTagManager.Snapshot());
        }

        // IGoogleAnalyticsConfig

        public GoogleAnalyticsConfiguration GetAnalyticsConfig()
        {
            // Store builds fall back to the UWP default; all other builds use the WPF default,
            // which depends on isProductionEnvironment. Each factory call is wrapped in a lambda,
            // so a default config is built only if the base helper invokes it.
            if (isMicrosoftStore)
            {
                return GetAnalyticsConfigOrDefault(MsTagManager.Snapshot(), () =>
                    new GA4DefaultConfigFactory().GetUwpPdfExtraDefaultAnalyticsConfig());
            }

            return GetAnalyticsConfigOrDefault(MsTagManager.Snapshot(), () =>
                new GA4DefaultConfigFactory().GetWpfPdfExtraDefaultAnalyticsConfig(isProductionEnvironment));
        }

        //IAppLinksConfigProvider

        public InAppCartLinksConfig GetInAppCartLinksConfig()
        {
            return GetCartLinksConfigOrDefault(MsTagManager.Snapshot());
        }

        public string GetPdfExtraPlansWhenDownloadOneOffUrl()
        {
            // The language code is lowercased because it is placed into a URL path.
            string code = languageProvider.Code.ToLower();
            // The Tag Manager value is used as a format string, with {0} receiving the lowercased
            // code. A value without a placeholder is returned as is.
            if (MsTagManager.TryGetString("pdfExtraPlansWhenDownloadOneOffUrl", out var url))
                return string.Format(url, code);

            // The fallback builds the pricing URL directly, with the code as its first path
            // segment: code "de" gives a path starting with /de/pricing.
            return "https://pdfapp.example/" + code + "/pricing?referrer=downloadoneoff";
        }

        public string GetContactSupportUrl()
        {
            // The Tag Manager value is returned unformatted. Otherwise, a fixed sign-in URL is
            // used, whose redirect target is percent-encoded into a single query parameter.
            if (MsTagManager.TryGetString("contactSupportUrl", out var url))
                return url;

            return "https://accounts.example?redirect=https%3A%2F%2Fsupport.example%2Fhc%2Frequests%2Fnew%3Fplatform%3Dwindows%26product%3Dmobipdf";
        }

        public uint GetMsConnectPromotionsVersion()
        {
            return GetMsConnectPromotionsVersionOrDefault();
        }

        public string GetAccountDashboardUrl()
        {
            return GetAccountDashboardUrlOrDefault();
        }

        public string GetMobiDriveDownloadUrl()
        {
            return GetMobiDriveDownloadUrlOrDefault();
        }

        /// <summary>
        /// Virtual and not read from Tag Manager, so derived providers can override it to supply
        /// their own rating settings.
        /// </summary>
        public virtual RateUsConfiguration GetRateUsConfig()
        {
            return RateUsConfiguration.Default;
        }

        // ILongTermFreeUserPromoConfigProvider

        public LongTermFreeUserPromoConfiguration GetLongTermFreeUserPromoConfig()
        {
            // One snapshot serves every read below. The bool and threshold TryGet results are
            // ignored, so whatever each call leaves in its out variable is passed on, and a 0
            // threshold is then replaced by the constructor's default.
            var reader = MsTagManager.Snapshot();

            reader.TryGetBool("LongTermFreeUserPromoIsEnabled", out bool isEnabled);
            reader.TryGetInt("LongTermFreeUserPromoDaysSinceInstallThresholdOld", out int daysOld);
            reader.TryGetInt("LongTermFreeUserPromoDaysSinceInstallThresholdOlder", out int daysOlder);
            reader.TryGetInt("LongTermFreeUserPromoDaysSinceInstallThresholdOldest", out int daysOldest);

            // Nullable values - only set if present in Tag Manager
            int? maxViewsPerDay = null;
            // A configured 0 stays 0, while an absent key gives null, which the constructor turns
            // into 2.
            if (reader.TryGetInt("LongTermFreeUserPromoMaxViewsPerDay", out int maxViewsVal))
                maxViewsPerDay = maxViewsVal;

            int? maxDaysShownPerMonth = null;
            if (reader.TryGetInt("LongTermFreeUserPromoMaxDaysShownPerMonth", out int maxMonthVal))
                maxDaysShownPerMonth = maxMonthVal;

            int? maxDaysShown = null;
            if (reader.TryGetInt("LongTermFreeUserPromoMaxDaysShown", out int maxDaysVal))
                maxDaysShown = maxDaysVal;

            return new LongTermFreeUserPromoConfiguration(isEnabled, daysOld, daysOlder, daysOldest,
                maxViewsPerDay, maxDaysShownPerMonth, maxDaysShown);
        }

        // ILongTermFreeUserPromoNotificationConfigProvider

        public LongTermFreeUserPromoNotificationConfiguration GetLongTermFreeUserPromoNotificationConfig()
        {
            var reader = MsTagManager.Snapshot();

            // Return values are ignored here too. A 0 delay or frequency becomes 7 or 5 in the
            // constructor.
            reader.TryGetBool("LongTermFreeUserPromoNotificationIsEnabled", out bool isEnabled);
            reader.TryGetInt("LongTermFreeUserPromoNotificationDelayDays", out int delayDays);
            reader.TryGetInt("LongTermFreeUserPromoNotificationFrequencyDays", out int frequencyDays);

            return new LongTermFreeUserPromoNotificationConfiguration(isEnabled, delayDays, frequencyDays);
        }

        public ActivationNotificationConfiguration GetFileNeverOpenedNotificationConfig()
        {
            return GetFileNeverOpenedNotificationConfigOrDefault(
                MsTagManager.Snapshot(),
                ActivationNotificationConfiguration.DefaultFileNeverOpened);
        }

        public ActivationNotificationConfiguration GetFileNeverSavedNotificationConfig()
        {
            // This notification alone uses the MobiPdf-specific default; the never-opened and
            // habit notifications use generic ones.
            return GetFileNeverSavedNotificationConfigOrDefault(
                MsTagManager.Snapshot(),
                ActivationNotificationConfiguration.DefaultFileNeverSavedMobiPdf);
        }

        public ActivationNotificationConfiguration GetHabitNotificationConfig()
        {
            return GetHabitNotificationConfigOrDefault(
                MsTagManager.Snapshot(),
                ActivationNotificationConfiguration.DefaultHabit);
        }

        // IAbandonedPurchaseConfigProvider

        public AbandonedPurchaseConfiguration GetAbandonedPurchaseConfig()
        {
            // This reads MsTagManager directly instead of a snapshot. A present key, true or
            // false, overrides the default, and only a failed read returns Default.
            if (MsTagManager.TryGetBool("purchaseNotificationEnabled", out bool enabled))
            {
                return new AbandonedPurchaseConfiguration(enabled);
            }

            return AbandonedPurchaseConfiguration.Default;
        }

        // ICartLinksConfigProvider

        public WebCartLinksConfig GetWebCartLinksConfig()
        {
            // Like the in-app cart links above, this goes through a fresh snapshot and leaves any
            // fallback to the base helper.
            return GetWebCartLinksConfigOrDefault(MsTagManager.Snapshot());
        }
    }
}

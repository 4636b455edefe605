/*
 * Builds the app's configuration objects from remote tag manager values, falling back to built-in
 * defaults when keys are missing or invalid. The class extends OfficeSuiteTagManagerConfigProvider
 * and implements many narrow provider interfaces, so each consumer sees only its own slice. Most
 * getters take one MsTagManager.Snapshot() and pass it to a helper, so every key read during that
 * call comes from the same snapshot object. Several results depend on local state as well as
 * remote keys: the multiple plans lists change with winback status, personal promos are picked by
 * days since first startup, and the trial in-app is chosen first from partner monetization, then
 * one-off upsell, then the plain trial config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.Logging;
using MiraLor.AppMode;
using MiraLor.Controls.Dialogs.GoPremium;
using MiraLor.Controls.Dialogs.PersonalPromo;
using MiraLor.Controls.Dialogs.Trial;
using MiraLor.Controls.Dialogs.Winback;
using MiraLor.Partners;
using MiraLor.RateService;
using MiraLor.TagManager.Providers.AppLinks;
using MiraLor.TagManager.Providers.AutoTrial;
using MiraLor.TagManager.Providers.BetaUsers;
using MiraLor.TagManager.Providers.Collaboration;
using MiraLor.TagManager.Providers.FallbackPromo;
using MiraLor.TagManager.Providers.GoogleAnalytics;
using MiraLor.TagManager.Providers.GraphMigration;
using MiraLor.TagManager.Providers.HelpCenter;
using MiraLor.TagManager.Providers.LoyaltyPromo;
using MiraLor.TagManager.Providers.MailTranslations;
using MiraLor.TagManager.Providers.MonetizationPlans;
using MiraLor.TagManager.Providers.PartnerMonetization;
using MiraLor.TagManager.Providers.ProofingOptions;
using MiraLor.TagManager.Providers.Promotions;
using MiraLor.TagManager.Providers.PurchaseNotification;
using MiraLor.TagManager.Providers.QuickInvoice;
using MiraLor.TagManager.Providers.RateUs;
using MiraLor.TagManager.Providers.ReceivedFilesNotification;
using MiraLor.TagManager.Providers.Referral;
using MiraLor.TagManager.Providers.Save;
using MiraLor.TagManager.Providers.StartupLogin;
using MiraLor.TagManager.Providers.SurveyDuringUsage;
using MiraLor.TagManager.Providers.Translation;
using MiraLor.TagManager.Providers.UserResearch;
using MiraLor.TagManager.Providers.ViewMode;
using MiraLor.TagManager.Providers.Word;
using MiraLor.Utils.Analytics;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.AutoTrial;
using OfficeSuite.TagManager.Collaboration;
using OfficeSuite.TagManager.Extensions;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.GoPremium;
using OfficeSuite.TagManager.GoogleAnalytics;
using OfficeSuite.TagManager.HelpCenter;
using OfficeSuite.TagManager.Mail;
using OfficeSuite.TagManager.MsiMigration;
using OfficeSuite.TagManager.MsTagManager.Types;
using OfficeSuite.TagManager.MultiplePlans;
using OfficeSuite.TagManager.PartnerMonetization;
using OfficeSuite.TagManager.PersonalPromo;
using OfficeSuite.TagManager.ProofingOptions;
using OfficeSuite.TagManager.PurchaseNotification;
using OfficeSuite.TagManager.RateProduct;
using OfficeSuite.TagManager.RateUs;
using OfficeSuite.TagManager.Save;
using OfficeSuite.TagManager.StartupLogin;
using OfficeSuite.TagManager.SurveyDuringUsage;
using OfficeSuite.TagManager.Translation;
using OfficeSuite.TagManager.Trial;
using OfficeSuite.TagManager.UserResearch;
using OfficeSuite.TagManager.ViewMode;
using OfficeSuite.TagManager.LoyaltyPromo;

namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// One object serves every interface listed here; members that read tag manager data do so on
    /// each call rather than caching, so callers see updated remote values the next time they ask.
    /// </summary>
    public class MobiOfficeTagManagerConfigProvider : OfficeSuiteTagManagerConfigProvider,
        MiraLor.Controls.Dialogs.GoPremium.GoPremiumConfigProvider.IGoPremiumConfigurationProvider,
        MiraLor.Controls.Dialogs.Trial.TrialConfigProvider.ITrialConfigurationProvider,
        IViewModeConfigurationProvider,
        ISaveConfigurationProvider,
        MiraLor.TagManager.Providers.ABTests.IABTestGroup,
        ICelloReferralConfigProvider,
        IRateProductConfigurationProvider,
        IPersonalPromoConfigProvider,
        IMultiplePlansConfigProvider,
        IStartupLoginConfigurationProvider,
        IPersonalPromoAdmission,
        IMailTranslationsConfigurationProvider,
        IGraphMigrationConfigProvider,
        IAutoSaveConfigurationProvider,
        IGoogleAnalyticsConfig,
        InApps.IInApps,
        InApps.IFeaturedInApp,
        ITranslationConfigProvider,
        MiraLor.TagManager.Providers.EmailConsent.IEmailConsentConfigProvider,
        IRateUsConfigurationProvider,
        IHappyFlowRateUsConfigurationProvider,
        IAbandonedPurchaseConfigProvider,
        IFireBaseConfig,
        IOfficeSuiteAppsLinksConfigProvider,
        IExportPdfFormatProvider,
        ISurveyDuringUsageConfigurationProvider,
        ICartLinksConfigProvider,
        IStoreRateUsConfigurationProvider,
        IUseOldMonetizationImages,
        IWebCartWaitingConfig,
        IProofingOptionsConfigProvider,
        IOnboardingConfigurationProvider,
        IMsiMigrationCleanupConfigProvider,
        ILoyaltyPromoConfigProvider,
        IHelpCenterConfigProvider,
        IPartnerMonetizationConfigProvider,
        IFallbackOfferConfigProvider,
        IBetaChannelConfigProvider,
        ITempPathConfigProvider,
        IWinbackAdmission,
        IWebPaywallConfigProvider,
        IWordPageLayoutConfigProvider,
        IPromotionsVersionConfigProvider,
        IUserResearchConfigurationProvider,
        IQuickInvoiceConfigProvider,
        IOneOffUpsellConfigProvider,
        MiraLor.TagManager.Providers.ActivationNotifications.IFileNeverOpenedNotificationConfigProvider,
        MiraLor.TagManager.Providers.ActivationNotifications.IFileNeverSavedNotificationConfigProvider,
        MiraLor.TagManager.Providers.ActivationNotifications.IHabitNotificationConfigProvider,
        IReceivedFilesNotificationConfigProvider
    {
        // Stored as a factory and invoked each time winback state is needed, so the current status
        // is read per call rather than fixed at construction.
        private readonly Func<IWinbackStatus> winbackStatus;
        // Decides whether partner-specific monetization replaces the normal trial flow, and names
        // the partner whose built-in defaults apply when partner keys are incomplete.
        private readonly IPartnerProvider partnerProvider;
        // Passed to the view mode helper as its fallback input.
        private readonly bool enableViewModeInDebug;
        // Only used to pick the GA4 default analytics config when the tag manager has no analytics
        // settings.
        private readonly bool isProductionEnvironment;

        // The tag manager factory, dispatcher, registries, language provider and logger belong to
        // the base class; the remaining arguments are kept here for the winback, partner, view
        // mode and analytics decisions.
        public MobiOfficeTagManagerConfigProvider(
            bool enableViewModeInDebug,
            Func<Owned<OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy>> createMsTagManager,
            IDispatcher dispatcher,
            IQuarefenRegistries registries,
            IFourLetterLanguageProvider languageProvider,
            ILogger logger,
            Func<IWinbackStatus> winbackStatus,
            IPartnerProvider partnerProvider,
            bool isProductionEnvironment)
            : base(createMsTagManager, dispatcher, registries, languageProvider, logger)
        {
            this.isProductionEnvironment = isProductionEnvironment;
            this.enableViewModeInDebug = enableViewModeInDebug;
            this.winbackStatus = winbackStatus;
            this.partnerProvider = partnerProvider;
        }

        // A/B test group handling
        public string ABTestGroup => GetMsTagManagerAbTestGroupOrDefault();

        public bool UseOldMonetizationImages => GetMsTagManagerUseOldMonetizationImagesOrDefault();

        public bool HasPersonalPromo => GetPersonalPromoConfig().HasPersonalPromo();

        // Uses the same helper as the multiple plans logic, so winback counts as enabled when the
        // key is absent.
        public bool IsWinbackEnabled => IsWinbackEnabledOrDefault(MsTagManager);

        // Short-circuit && means the winback status factory is only invoked when winback is
        // enabled.
        public bool IsInWinback => IsWinbackEnabled && winbackStatus().IsInWinback;

        public bool IsTrialEnabled => GetTrialConfig().IsTrialEnabled;

        // A missing key yields an empty string rather than null, so callers can test with
        // string.IsNullOrEmpty.
        public string LowOfferDiscountCode => MsTagManager.TryGetString("lowOfferDiscountCode", out string code) ? code : string.Empty;

        public string HighOfferDiscountCode => MsTagManager.TryGetString("highOfferDiscountCode", out string code) ? code : string.Empty;

        // False both when the key is absent and when it is present with the value false.
        public bool OfferEnabled => MsTagManager.TryGetBool("trialWithoutCardOfferEnabled", out bool isOfferEnabled) && isOfferEnabled;

        public bool UseWebCart
        {
            get { return UseWebCartOrDefault(); }
        }

        public string GetWhatIsNewUrl()
        {
            return GetWhatIsNewUrlOrDefault();
        }

        public QuickInvoiceConfiguration GetQuickInvoiceConfiguration()
        {
            // Reads from a single snapshot so all quick invoice keys come from the same state.
            return GetQuickInvoiceConfigurationOrDefault(MsTagManager.Snapshot());
        }

        // Each activation notification getter has its own default; the file-never-saved one below
        // uses the MobiOffice-specific default.
        public MiraLor.TagManager.Providers.ActivationNotifications.ActivationNotificationConfiguration GetFileNeverOpenedNotificationConfig()
            => GetFileNeverOpenedNotificationConfigOrDefault(MsTagManager.Snapshot(), MiraLor.TagManager.Providers.ActivationNotifications.ActivationNotificationConfiguration.DefaultFileNeverOpened);

        public MiraLor.TagManager.Providers.ActivationNotifications.ActivationNotificationConfiguration GetFileNeverSavedNotificationConfig()
            => GetFileNeverSavedNotificationConfigOrDefault(MsTagManager.Snapshot(), MiraLor.TagManager.Providers.ActivationNotifications.ActivationNotificationConfiguration.DefaultFileNeverSavedMobiOffice);

        public MiraLor.TagManager.Providers.ActivationNotifications.ActivationNotificationConfiguration GetHabitNotificationConfig()
            => GetHabitNotificationConfigOrDefault(MsTagManager.Snapshot(), MiraLor.TagManager.Providers.ActivationNotifications.ActivationNotificationConfiguration.DefaultHabit);

        public int WebCartTimeoutInMinutes => GetWebCartTimeoutOrDefault();

        public bool GetIsTranslationEnabled()
        {
            // Translation stays disabled unless the tag manager turns it on.
            return GetIsTranslationEnabledOrDefault(false);
        }

        public bool GetIsCelloReferralEnabled()
        {
            // Cello referral also defaults to disabled.
            return GetIsCelloReferralEnabledOrDefault(false);
        }

        public TimeSpan GetReceivedFilesNotificationDismissTime()
        {
            return GetReceivedFilesNotificationDismissTimeOrDefault();
        }

        public PDFTranslationConfiguration GetPDFTranslationConfiguration()
        {
            return GetPDFTranslationConfigOrDefault(MsTagManager.Snapshot());
        }

        public GoPremiumConfiguration GetGoPremiumConfig()
        {
            return GetGoPremiumConfigurationOrDefault(MsTagManager.Snapshot(), GoPremiumConfiguration.Default);
        }

        public SurveyDuringUsageConfiguration GetSurveyDuringUsageConfig()
        {
            return GetSurveyDuringUsageConfigurationOrDefault(MsTagManager.Snapshot(), SurveyDuringUsageConfiguration.Default);
        }

        public StoreRateUsConfiguration GetStoreRateUsConfig()
        {
            // Falls back to the Amazon store default when the tag manager has no store rate-us
            // settings.
            return GetStoreRateUsConfigurationOrDefault(MsTagManager.Snapshot(), StoreRateUsConfiguration.AmazonStoreDefault);
        }

        public IViewModeConfiguration GetViewModeConfig()
        {
            // The debug flag from construction is passed through with the snapshot.
            return GetViewModeConfigOrDefault(MsTagManager.Snapshot(), enableViewModeInDebug);
        }

        public ISaveConfiguration GetSaveConfig()
        {
            return GetSaveConfigOrDefault();
        }

        public IOnboardingConfiguration GetOnboardingConfig()
        {
            return GetOnboardingConfigOrDefault(MsTagManager.Snapshot());
        }

        public RateProductConfiguration GetRateConfig()
        {
            // All four rate dialog keys must be present for a custom config; if any one is
            // missing, the whole Amazon store default is used, not a mix.
            var snapshot = MsTagManager.Snapshot();
            if (snapshot.TryGetBool("AmazonRateDialogEnabled", out bool isEnabled) &&
                snapshot.TryGetInt("AmazonRateDialogMaxViews", out int maxViews) &&
                snapshot.TryGetInt("AmazonRateDialogMinNumberOfLaunches", out int minLaunches) &&
                snapshot.TryGetInt("AmazonRateDialogMinNumberOfDaysSinceFirstLaunch", out int minDaysSinceFirstLaunch))
            {
                // The forced version is optional; when it is absent or unreadable it becomes null,
                // and the other four values are still used.
                if (!snapshot.TryGetVersion("AmazonRateDialogForcedVersion", out Version? forcedVersion))
                {
                    forcedVersion = default;
                }

                return new RateProductConfiguration(isEnabled, maxViews, minLaunches, minDaysSinceFirstLaunch, forcedVersion);
            }
            else
            {
                return RateProductConfiguration.AmazonStoreDefault;
            }
        }

        /// <summary>
        /// Use this method to get personal promo configuration
        /// </summary>
        public PersonalPromoConfiguration GetPersonalPromoConfig()
        {
            // Three promo slots, with ids 1 to 3, are each read independently from the same
            // snapshot; a slot whose keys are missing or invalid becomes the default
            // configuration.
            var snapshot = MsTagManager.Snapshot();
            PersonalPromoConfiguration[] personalPromoConfigs = new[]
            {
                GetPersonalPromoConfigurationOrDefault(snapshot, PersonalPromoConfiguration.Default, configId: 1),
                GetPersonalPromoConfigurationOrDefault(snapshot, PersonalPromoConfiguration.Default, configId: 2),
                GetPersonalPromoConfigurationOrDefault(snapshot, PersonalPromoConfiguration.Default, configId: 3)
            };

            // Only one slot can win, and the choice depends on the current day count, so the
            // result can change from day to day without any remote change.
            return GetCorrespondingPersonalPromoConfig(personalPromoConfigs, PersonalPromoConfiguration.Default);
        }

        /// <summary>
        /// Gets the corresponding personal promo config depending on the days count from the first app startup.
        /// </summary>
        private PersonalPromoConfiguration GetCorrespondingPersonalPromoConfig(PersonalPromoConfiguration[] personalPromoConfigs, PersonalPromoConfiguration defaultConfig)
        {
            // When the first-startup day count cannot be read, no slot can match and the default
            // is returned.
            if (registries.TryGetDaysCountSinceFirstStartup(out int daysCountFromFirstStartup))
            {
                // The null-conditional checks make slots with no promotional days simply not match
                // instead of throwing.
                var configs = personalPromoConfigs.Where(config => config?.PromotionalDays?.Contains(daysCountFromFirstStartup) == true);

                // Exactly one slot must list today. For example, on day 7 with slot 1 listing 5,7
                // and slot 3 listing 7,9, two slots match, so the default is returned. No match
                // also returns the default.
                if (configs.Count() == 1)
                {
                    return configs.First();
                }
            }

            return defaultConfig;
        }

        public TrialConfiguration GetTrialConfig()
        {
            // Ordering of sources is handled in GetTrialConfigurationCore.
            return GetTrialConfigurationCore();
        }

        public MultiplePlansConfiguration GetMultiplePlansConfig()
        {
            return GetMultiplePlansConfigOrDefault(MsTagManager.Snapshot());
        }

        public RateUsConfiguration GetRateUsConfig()
        {
            // The generic rate-us request returns the happy-flow configuration, so both interfaces
            // share one source.
            return GetHappyFlowRateUsConfig();
        }

        public RateUsConfiguration GetHappyFlowRateUsConfig()
        {
            // The Office happy-flow default applies when the tag manager has no happy-flow
            // settings.
            return GetHappyFlowRateUsConfigurationOrDefault(OfficeSuite.TagManager.RateUs.RateUsConfiguration.OfficeHappyFlowDefault);
        }

        // Uses the same winback-aware multiple plans config as GetMultiplePlansConfig, so the
        // in-app list follows winback state.
        public IEnumerable<string> InApps()
        {
            var snapshot = MsTagManager.Snapshot();
            var multiplePlansConfig = GetMultiplePlansConfigOrDefault(snapshot);
            // Without alternatives the primary list is returned as is.
            if (!multiplePlansConfig.EnableAlternativeInApps)
            {
                return multiplePlansConfig.InApps;
            }

            // Union drops duplicates and keeps first-seen order. For example, primary {a,b,c} and
            // alternatives {c,d} give {a,b,c,d}.
            return multiplePlansConfig.InApps.Union(multiplePlansConfig.AlternativeInApps).ToList();
        }

        public string GetFeaturedInApp()
        {
            // The featured in-app is the first primary entry of the winback-aware plans config, so
            // reordering the configured in-apps changes which one is featured.
            return GetMultiplePlansConfigOrDefault(MsTagManager.Snapshot()).InApps.First();
        }

        public AutoSaveConfiguration GetAutoSaveConfig()
        {
            return GetAutoSaveConfigurationOrDefault();
        }

        public StartupLoginConfiguration GetStartupLoginConfig()
        {
            return GetStartupLoginConfigOrDefault(MsTagManager.Snapshot());
        }
        public MailTranslationsConfiguration GetMailTranslationsConfig()
        {
            return GetMailTranslationsConfigOrDefault(MsTagManager.Snapshot());
        }

        public GraphMigrationConfiguration GetGraphMigrationConfig()
        {
            return GetGraphMigrationConfigOrDefault();
        }

        public GoogleAnalyticsConfiguration GetAnalyticsConfig()
        {
            // The default analytics config is passed as a factory, so it is only built when the
            // tag manager lacks analytics settings.
            return GetAnalyticsConfigOrDefault(MsTagManager.Snapshot(), () =>
            {
                return new GA4DefaultConfigFactory().GetWpfOfficeSuiteDefaultAnalyticsConfig(isProductionEnvironment);
            });
        }

        public AbandonedPurchaseConfiguration GetAbandonedPurchaseConfig()
        {
            // When the key is present its value is used even if false; only a missing key falls
            // back to the default.
            if (MsTagManager.TryGetBool("purchaseNotificationEnabled", out bool isEnabled))
            {
                return new AbandonedPurchaseConfiguration(isEnabled);
            }
            
            return AbandonedPurchaseConfiguration.Default;
        }

        public ProofingOptionsConfiguration GetProofingOptionsConfig()
        {
            return GetProofingOptionsConfigOrDefault();
        }

        public string GetExportToWordFormat()
        {
            return GetExportToWordFormatOrDefault();
        }

        public string GetExportToExcelFormat()
        {
            return GetExportToExcelFormatOrDefault();
        }

        public InAppCartLinksConfig GetInAppCartLinksConfig()
        {
            return GetCartLinksConfigOrDefault(MsTagManager.Snapshot());
        }

        public WebCartLinksConfig GetWebCartLinksConfig()
        {
            return GetWebCartLinksConfigOrDefault(MsTagManager.Snapshot());
        }

        public string GetOfficeSuite2020DownloadUrl()
        {
            return GetOfficeSuite2020DownloadUrlOrDefault();
        }

        public string GetOfficeSuite2021DownloadUrl()
        {
            return GetOfficeSuite2021DownloadUrlOrDefault();
        }

        public string GetOfficeSuitePlansWhenDownloadOneOffUrl()
        {
            return GetOfficeSuitePlansWhenDownloadOneOffUrlOrDefault();
        }

        public string GetAccountDashboardUrl()
        {
            return GetAccountDashboardUrlOrDefault();
        }

        public string GetPdfExtraDirectDownloadUrl()
        {
            return GetPdfExtraDirectDownloadUrlOrDefault();
        }

        public string GetPdfExtraDownloadUrl()
        {
            return GetPdfExtraDownloadUrlOrDefault();
        }

        public string GetMobiDriveDownloadUrl()
        {
            return GetMobiDriveDownloadUrlOrDefault();
        }

        public MsiMigrationCleanupConfig GetMigrationCleanupConfig()
        {
            return GetMigrationCleanupConfigOrDefault(MsTagManager.Snapshot(), MsiMigrationCleanupConfig.DefaultMobiOffice);
        }

        public string GetContactSupportUrl()
        {
            // The "mobioffice" argument is the value the base helper falls back on for this app.
            return GetContactSupportUrlOrDefault("mobioffice");
        }

        public LoyaltyPromoConfiguration GetLoyaltyPromoConfig()
        {
            var snapshot = MsTagManager.Snapshot();
            // All five loyalty keys must be present; one missing key makes the whole result the
            // MobiOffice default.
            if (snapshot.TryGetBool("loyaltyPromoIsEnabled", out bool isEnabled)
                && snapshot.TryGetInt("loyaltyPromoDialogFrequencyDays", out int loyaltyPromoDialogFrequencyDays)
                && snapshot.TryGetInt("loyaltyPromoOldSubscriptionThresholdDays", out int loyaltyPromoOldSubscriptionThresholdDays)
                && snapshot.TryGetString("loyaltyPromoUrl", out string loyaltyPromoUrl)
                && snapshot.TryGetString("loyaltyPromoDiscountPercentage", out string loyaltyPromoDiscountPercentage))
            {
                return new LoyaltyPromoConfiguration(isEnabled, loyaltyPromoDialogFrequencyDays, loyaltyPromoOldSubscriptionThresholdDays, loyaltyPromoUrl, loyaltyPromoDiscountPercentage);
            }
            else
            {
                return LoyaltyPromoConfiguration.DefaultMobiOffice;
            }
        }

        public HelpCenterConfiguration GetHelpCenterConfig(string languageCode)
        {
            return GetHelpCenterConfigOrDefault(MsTagManager.Snapshot());
        }

        public PartnerMonetizationWithTrialConfiguration GetPartnerMonetizationConfiguration()
        {
            // All partner keys must be present and the URL and discount codes non-blank; otherwise
            // built-in partner defaults are used instead.
            var snapshot = MsTagManager.Snapshot();
            if (snapshot.TryGetString("partnerUpgradeUrl", out string upgradeUrl)
                && !string.IsNullOrEmpty(upgradeUrl)
                && TryGetStandaloneTrialInApp(snapshot, out var standaloneTrialInApp)
                && snapshot.TryGetInt("trialRemainingDaysHighSeverityThreshold", out int trialRemainingDaysHighSeverityThreshold)
                && snapshot.TryGetInt("trialRemainingDaysNormalSeverityThreshold", out int trialRemainingDaysNormalSeverityThreshold)
                && snapshot.TryGetInt("partnerHighDiscountPercent", out int partnerHighDiscountPercent)
                && snapshot.TryGetString("partnerHighDiscountCode", out string partnerHighDiscountCode)
                && !string.IsNullOrWhiteSpace(partnerHighDiscountCode)
                && snapshot.TryGetInt("partnerNormalDiscountPercent", out int partnerNormalDiscountPercent)
                && snapshot.TryGetString("partnerNormalDiscountCode", out string partnerNormalDiscountCode)
                && !string.IsNullOrWhiteSpace(partnerNormalDiscountCode))
            {
                return new PartnerMonetizationWithTrialConfiguration(
                    upgradeUrl,
                    standaloneTrialInApp,
                    trialRemainingDaysHighSeverityThreshold,
                    trialRemainingDaysNormalSeverityThreshold,
                    partnerHighDiscountPercent,
                    partnerHighDiscountCode,
                    partnerNormalDiscountPercent,
                    partnerNormalDiscountCode);
            }
            else
            {
                // When no partner can be determined, PartnerName.None selects the empty
                // configuration.
                if (!partnerProvider.TryProvide(out PartnerName partner))
                {
                    partner = PartnerName.None;
                }

                // Partners other than None and Dalmeza make this throw
                // ArgumentOutOfRangeException.
                return GetDefaultPartnerMonetizationConfig(partner);
            }
        }
        
        public OneOffUpsellConfiguration GetOneOffUpsellConfiguration()
        {
            return GetOneOffUpsellConfiguration(MsTagManager.Snapshot());
        }

        // Static and given a reader so GetTrialConfigurationCore can reuse the snapshot it already
        // holds.
        private static OneOffUpsellConfiguration GetOneOffUpsellConfiguration(
            OfficeSuite.TagManager.MsTagManager.Types.ITagManagerReader tagManager)
        {
            // The enabled key must be present, but its value is not required to be true; a present
            // false still builds a configuration with IsEnabled false. All three in-app names must
            // be non-blank.
            if (tagManager.TryGetBool("autoTrialEnabled", out bool isEnabled)
                && tagManager.TryGetString("autoTrialInApp", out string trialInApp)
                && !string.IsNullOrWhiteSpace(trialInApp)
                && tagManager.TryGetString("autoTrialOneOffInApp", out string oneOffInApp)
                && !string.IsNullOrWhiteSpace(oneOffInApp)
                && tagManager.TryGetString("autoTrialAddOnInApp", out string addOnInApp)
                && !string.IsNullOrWhiteSpace(addOnInApp))
            {
                // The full-price day count is optional: absent gives 2, negative values are
                // clamped to 0, so -3 becomes 0 and 5 stays 5.
                int fullPriceDays = tagManager.TryGetInt("autoTrialFullPriceDays", out int configFullPriceDays)
                    ? Math.Max(configFullPriceDays, 0)
                    : 2;

                return new OneOffUpsellConfiguration(isEnabled, trialInApp, oneOffInApp, addOnInApp, fullPriceDays);
            }
            else
            {
                return OneOffUpsellConfiguration.Default;
            }
        }

        public UserResearchConfiguration GetUserResearchConfig()
        {
            return GetUserResearchConfigOrDefault(MsTagManager.Snapshot());
        }
        public bool GetEnforceBetaChannel()
        {
            // Beta channel enforcement is off unless the tag manager enables it.
            return GetEnforceBetaChannelOrDefault(false);
        }

        private PersonalPromoConfiguration GetPersonalPromoConfigurationOrDefault(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerReader tagManager, PersonalPromoConfiguration defaultConfiguration, int configId)
        {
            // Keys are built from the slot id, so slot 2 reads personalPromo2IsEnabled,
            // personalPromo2DiscountCode and so on; any missing key returns the default.
            if (tagManager.TryGetBool($"personalPromo{configId}IsEnabled", out bool isEnabled))
            {
                if (tagManager.TryGetString($"personalPromo{configId}DiscountCode", out string discountCode))
                {
                    if (tagManager.TryGetInt($"personalPromo{configId}DiscountPercentage", out int discountPercentage))
                    {
                        if (tagManager.TryGetString($"personalPromo{configId}PromotionalDays", out string promotionalDays))
                        {
                            // Catches parse failures from ParsePromotionalDays, such as a
                            // non-numeric day, logs them and lets the method fall through to the
                            // default.
                            try
                            {
                                return new PersonalPromoConfiguration(isEnabled, discountCode, discountPercentage, ParsePromotionalDays(promotionalDays));
                            }
                            catch (Exception error)
                            {
                                Log.WriteRelease(nameof(MobiOfficeTagManagerConfigProvider), $"Failed to download tag manager PersonalPromo configuration. {error}");
                            }
                        }
                    }
                }
            }

            return defaultConfiguration;
        }

        private IEnumerable<int> ParsePromotionalDays(string promotionalDays)
        {
            // Splits on spaces and commas, dropping empty entries, then parses and sorts
            // ascending: "10, 3,7" becomes [3, 7, 10]. ToList makes int.Parse run here, inside the
            // caller's try block, rather than on later enumeration.
            var separators = new[] { " ", "," };
            return promotionalDays.Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).OrderBy(x => x).ToList();
        }

        private static bool IsWinbackEnabledOrDefault(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerReader tagManager)
        {
            // The non-short-circuit | evaluates both sides: a missing key gives true, a present
            // true gives true, and only a present false gives false.
            return !tagManager.TryGetBool("winBackIsEnabled", out bool isEnabled) | isEnabled;
        }
        private bool ValidateMultiplePlans(IEnumerable<string> inApps, int minCount)
        {
            // Rejects a list that is too short or that contains null or empty entries; the list is
            // enumerated twice.
            return inApps.Count() >= minCount && !inApps.Any(string.IsNullOrEmpty);
        }

        /// <summary>
        /// Gets the multiple plans configuration from tag manager configuration
        /// </summary>
        /// <returns>The multiple plans configuration</returns>
        private MultiplePlansConfiguration GetMultiplePlansConfigOrDefault(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerReader tagManager)
        {
            // Winback state decides both the key prefix read and which default is used on
            // fallback.
            var isInWinback = IsWinbackEnabledOrDefault(tagManager) && winbackStatus().IsInWinback;

            // Local function so every failure path below returns the default matching the same
            // winback state.
            MultiplePlansConfiguration GetDefaultInAppsFallback()
            {
                if (!isInWinback)
                {
                    return MultiplePlansConfiguration.Default;
                }
                else
                {
                    return MultiplePlansConfiguration.WinbackDefault;
                }
            }

            // Without a maximum count no in-app keys can be read, so the default is used.
            if (!tagManager.TryGetInt("multiplePlansMaxInApps", out int maxInAppsCount))
            {
                return GetDefaultInAppsFallback();
            }

            // Keys are prefix plus index; with maxCount 4 outside winback this reads
            // multiplePlansInApp0 to multiplePlansInApp3, skipping missing ones, so fewer than
            // three found means fallback.
            var inAppKeyPrefix = GetMultiplePlansInAppKeyPrefix(isWinback: isInWinback, isAlternative: false);
            List<string> inApps = GetConfigInApps(tagManager, maxInAppsCount, inAppKeyPrefix);
            if (!ValidateMultiplePlans(inApps, minCount: 3))
            {
                return GetDefaultInAppsFallback();
            }

            List<string> alternativeInApps = new List<string>();
            bool useAlternatives = false;
            // & binds tighter than &&, so this is (TryGetBool & value) && TryGetInt: alternatives
            // are considered only when the flag is present and true and a maximum alternative
            // count exists.
            if (tagManager.TryGetBool("enableAlternativeInApps", out bool enableAlternativeInApps) &
                enableAlternativeInApps &&
                tagManager.TryGetInt("multiplePlansMaxAlternativeInApps", out int maxAlternativeInAppsCount))
            {
                var alternativeInAppKeyPrefix = GetMultiplePlansInAppKeyPrefix(isWinback: isInWinback, isAlternative: true);
                alternativeInApps = GetConfigInApps(tagManager, maxAlternativeInAppsCount, alternativeInAppKeyPrefix);
                // Alternatives need at least two valid entries.
                if (ValidateMultiplePlans(alternativeInApps, minCount: 2))
                {
                    useAlternatives = true;
                }
                else
                {
                    // Invalid alternatives discard the whole configuration, including a valid
                    // primary list.
                    return GetDefaultInAppsFallback();
                }
            }

            // The discount code is optional; the bool result is ignored, so discountCode is
            // whatever TryGetString outputs when the key is absent.
            tagManager.TryGetString(DiscountCodeConfigParamName, out string discountCode);
            return new MultiplePlansConfiguration(inApps, useAlternatives, alternativeInApps, discountCode);
        }

        private string GetMultiplePlansInAppKeyPrefix(bool isWinback, bool isAlternative)
        {
            // Four key prefixes exist: primary or alternative, each in a winback and a normal
            // variant.
            if (isWinback)
            {
                return isAlternative ? "winbackAlternativeInApp" : "winbackInApp";
            }
            else
            {
                return isAlternative ? "multiplePlansAlternativeInApp" : "multiplePlansInApp";
            }
        }

        private static List<string> GetConfigInApps(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerReader tagManager, int maxCount, string keyPrefix)
        {
            var inApps = new List<string>();
            // Indices run from 0 to maxCount - 1; a count of zero or less yields an empty list,
            // which validation then rejects.
            for (int i = 0; i < maxCount; i++)
            {
                string inAppParamName = $"{keyPrefix}{i}";
                if (tagManager.TryGetString(inAppParamName, out string? inAppProductId))
                {
                    // Only the text before the first '|' is kept, so "abc|xyz" becomes "abc"; a
                    // value that is empty or only "|" yields null, which ValidateMultiplePlans
                    // rejects.
                    var archivedInAppProductId = inAppProductId.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
                    inApps.Add(archivedInAppProductId);
                }
            }

            return inApps;
        }

        private PartnerMonetizationWithTrialConfiguration GetDefaultPartnerMonetizationConfig(PartnerName partner)
        {
            // Only None and Dalmeza have defaults; any other partner throws.
            return partner switch
            {
                PartnerName.None => PartnerMonetizationWithTrialConfiguration.Empty,
                PartnerName.Dalmeza => PartnerMonetizationWithTrialConfiguration.DalmezaDefault,
                _ => throw new ArgumentOutOfRangeException(nameof(partner), partner, $"Custom monetization for '{partner}' is not supported.")
            };
        }

        private TrialConfiguration GetTrialConfigurationCore()
        {
            // Partner custom monetization takes precedence over every other trial source.
            if (partnerProvider.ShouldUseCustomMonetization())
            {
                // Reuses the partner monetization config, which may come from tag manager keys or
                // from the partner defaults.
                return new TrialConfiguration(GetPartnerMonetizationConfiguration().TrialInApp);
            }

            var snapshot = MsTagManager.Snapshot();
            var oneOffUpsellConfiguration = GetOneOffUpsellConfiguration(snapshot);

            // An enabled one-off upsell supplies the trial in-app ahead of the regular trial
            // settings.
            if (oneOffUpsellConfiguration.IsEnabled)
            {
                return new TrialConfiguration(oneOffUpsellConfiguration.TrialInApp);
            }

            // The same snapshot is reused so the upsell check and the trial read see one state.
            return GetTrialConfigurationOrDefault(snapshot, TrialConfiguration.Default);
        }

        private bool TryGetStandaloneTrialInApp(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerReader tagManager, out string standaloneTrialInApp)
        {
            // The non-short-circuit & still requires the flag to be present and true before the
            // in-app name is read and checked for blanks.
            if (tagManager.TryGetBool("isStandaloneTrialEnabled", out bool isStandaloneTrialEnabled) & isStandaloneTrialEnabled
                && tagManager.TryGetString("standaloneTrialInApp", out standaloneTrialInApp)
                && !string.IsNullOrWhiteSpace(standaloneTrialInApp))
            {
                return true;
            }

            // The out parameter is reset on every failure path, so callers never receive a blank
            // or partial value.
            standaloneTrialInApp = string.Empty;
            return false;
        }

        public FallbackOfferConfiguration GetFallbackOfferConfiguration()
        {
            // Missing fallback offer keys give the MobiOffice default.
            return GetFallbackOfferConfigurationOrDefault(MsTagManager.Snapshot(), FallbackOfferConfiguration.DefaultMobiOffice);
        }
        
        public bool UsePackageTemp()
        {
            return UsePackageTempOrDefault();
        }

        public WebPaywallConfig GetWebPaywallConfig()
        {
            // Missing web paywall keys give the generic web paywall default.
            return GetWebPaywallConfigOrDefault(MsTagManager.Snapshot(), WebPaywallConfig.Default);
        }

        public int GetWordPageLayoutVersion() => GetWordPageLayoutVersionOrDefault();

        public uint GetMsConnectPromotionsVersion() => GetMsConnectPromotionsVersionOrDefault();
    }
}

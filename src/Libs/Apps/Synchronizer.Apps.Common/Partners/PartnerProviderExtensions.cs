namespace MiraLor.Partners;

/// <summary>
/// When TryProvide fails, ShouldUseCustomMonetization returns false without looking at any partner
/// value.
/// </summary>
public static class PartnerProviderExtensions
{
    /// <summary>
    /// Provides information on whether the user should use a different monetization than what could be found on their platform.
    /// </summary>
    /// <returns>
    /// <c>true</c> if the user must use a different monetization;
    /// <c>false</c> if the user must use only their platform's monetization.
    /// </returns>
    /// <remarks>
    /// This API must be called only for user-facing actions such as control initializations, start of purchase processes, changing of visible control, etc.
    /// <para>
    /// It must not be called in places from which it is not possible to proceed with purchase or subscription, such as background workers or loops.
    /// </para>
    /// </remarks>
    public static bool ShouldUseCustomMonetization(this IPartnerProvider partnerProvider) =>
        partnerProvider.TryProvide(out PartnerName partner) && ShouldUseCustomMonetizationCore(partner);

    /// <summary>
    /// Determines whether the user should use a different monetization than what could be found on their platform.
    /// </summary>
    /// <inheritdoc cref="ShouldUseCustomMonetization(IPartnerProvider)"/>
    public static bool ShouldUseCustomMonetization(this PartnerName partner) => ShouldUseCustomMonetizationCore(partner);

    /// <summary>
    /// Determines whether the user should use activation key processes to access the app's functionality.
    /// </summary>
    public static bool IsActivationKeyRequired(this PartnerName partner) => partner == PartnerName.KeyRequiredRetail;

    /// <summary>
    /// Only Dalmeza yields true; every other value, including KeyRequiredRetail, gives false. Both
    /// public overloads route here, so they cannot disagree.
    /// </summary>
    private static bool ShouldUseCustomMonetizationCore(PartnerName partner) => partner == PartnerName.Dalmeza;
}

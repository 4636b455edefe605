using System.Diagnostics.CodeAnalysis;

namespace MiraLor.Partners
{
    /// <summary>
    /// Partner provider.
    /// </summary>
    public interface IPartnerProvider
    {
        /// <summary>
        /// Provide partner.
        /// </summary>
        /// <param name="partner">Partner under the hood.</param>
        /// <returns>If there is provided partner.</returns>
        bool TryProvide([MaybeNullWhen(false)] out string partner);

        /// <summary>
        /// Provide partner.
        /// </summary>
        /// <param name="partner">Partner under the hood.</param>
        /// <returns>If there is provided partner.</returns>
        bool TryProvide([MaybeNullWhen(false)] out PartnerName partner);

        /// <summary>
        /// Provide partner.
        /// </summary>
        /// <param name="partner">Partner under the hood.</param>
        /// <param name="partnerName">The partner name in string format.</param>
        /// <returns>If there is provided partner.</returns>
        bool TryProvide([MaybeNullWhen(false)] out PartnerName partner, [MaybeNullWhen(false)] out string partnerName);

        /// <summary>
        /// Determines if it's a particular partner.
        /// </summary>
        /// <param name="partner">Checked partner.</param>
        /// <returns>True if matched.</returns>
        bool IsPartner(PartnerName partner);
    }
}

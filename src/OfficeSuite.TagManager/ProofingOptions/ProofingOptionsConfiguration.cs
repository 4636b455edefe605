namespace OfficeSuite.TagManager.ProofingOptions
{
    /// <summary>
    /// Represents the configuration of the proofing options.
    /// </summary>
    public sealed class ProofingOptionsConfiguration(string hunspellDictionariesUrl)
    {
        public string HunspellDictionariesUrl { get; } = hunspellDictionariesUrl;

        public static ProofingOptionsConfiguration Default { get; } = new("https://quarefen.com/dictionaries/hunspell");
    }
}

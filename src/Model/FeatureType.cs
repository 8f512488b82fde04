namespace Intuit.DORLEDEX.Profile.TaxModuleProvider.Model
{
    /// <summary>
    /// Enum TaxModuleType. List of different types of tax modules.
    /// </summary>
    public enum TaxModuleType
    {
        /// <summary>
        /// The member names form part of configuration keys and plugin file names, so renaming one
        /// breaks lookup.
        /// </summary>
        FX,
        T1,
        T2,
        T3,
        /// <summary>
        /// UnSupported
        /// </summary>
        UnSupported
    }

    /// <summary>
    /// Enum FeatureType. List of features
    /// </summary>
    public enum FeatureType
    {
        CorpLinking,
        Hub,
        EFILE
    }
}

namespace Intuit.DORLEDEX.Profile.TaxModuleProvider.Constants
{
    /// <summary>
    /// Feature specific configurations
    /// </summary>
    public static class FeatureConfiguration
    {

        /// <summary>
        /// Files for configurations are read from
        /// </summary>
        public static class ProFileHubConfiguration
        {
            /// <summary>
            /// supportedyears path
            /// </summary>
            public static string TaxFileSupportedYearsPath = @"hub\configuration\{0}\years";
        }

        /// <summary>
        /// Files for configurations are read from
        /// </summary>
        public static class ProFileCorpLinkingConfiguration
        {
            /// <summary>
            /// supportedyears path
            /// </summary>
            public static string TaxFileSupportedYearsPath = @"corplinking\configuration\{0}\years";
        }

        /// <summary>
        /// Files for configurations are read from
        /// </summary>
        public static class ProFileEFILEConfiguration
        {
            /// <summary>
            /// supportedyears path
            /// </summary>
            public static string TaxFileSupportedYearsPath = @"efileservice\configuration\{0}\years";
        }
    }
}

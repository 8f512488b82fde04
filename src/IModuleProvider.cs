using System.Collections.Generic;
using Intuit.Tax.Global.Module;
using Intuit.DORLEDEX.Profile.TaxModuleProvider.Model;


namespace Intuit.DORLEDEX.Profile.TaxModuleProvider
{
    /// <summary>
    /// IModuleProvider contract.
    /// </summary>
    public interface IModuleProvider
    {
        /// <summary>
        /// Gets tax modules for a feature
        /// </summary>
        /// <typeparam name="T">Tax module type to return</typeparam>
        /// <param name="featureType">Feature</param>
        /// <param name="taxModuleType">Tax module type</param>
        /// <returns>List of Tax Modules</returns>
        Dictionary<int, T> GetTaxModules<T>
            (
                FeatureType featureType,
                TaxModuleType taxModuleType
            ) where T : GlobalModule;

        /// <summary>
        /// Gets a tax module for a feature for a year
        /// </summary>
        /// <typeparam name="T">Tax module type to return</typeparam>
        /// <param name="featureType">Feature</param>
        /// <param name="taxModuleType">Tax module type</param>
        /// <param name="year">Tax module year</param>
        /// <returns></returns>
        T GetTaxModule<T>
            (
                FeatureType featureType,
                TaxModuleType taxModuleType,
                int year
            ) where T : GlobalModule;

        /// <summary>
        /// Get latest Tax Module
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="featureType"></param>
        /// <param name="taxModuleType"></param>
        /// <returns></returns>
        T GetLatestTaxModule<T>
            (
                FeatureType featureType,
                TaxModuleType taxModuleType
            ) where T : GlobalModule;

        /// <summary>
        /// Get earliest Tax Module
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="featureType"></param>
        /// <param name="taxModuleType"></param>
        /// <returns></returns>
        T GetEarliestTaxModule<T>
            (
                FeatureType featureType,
                TaxModuleType taxModuleType
            ) where T : GlobalModule;
    }
}

/*
 * Each public lookup first turns a feature and module type into a configuration key and reads a
 * comma-separated list of years from it. It then loads a per-year assembly from this assembly's
 * folder and creates that year's module type by reflection. The single-year lookup loads only a
 * listed year, the latest and earliest lookups pick one year by string order, and the dictionary
 * lookup loads every listed year. Only the dictionary lookup catches load errors, logs them and
 * skips that year.
 */
using Intuit.DORLEDEX.Accelerators.Configuration;
using Intuit.DORLEDEX.Accelerators.Logging;
using Intuit.Tax.Global.Module;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Intuit.DORLEDEX.Profile.TaxModuleProvider.Constants;
using Intuit.DORLEDEX.Profile.TaxModuleProvider.Model;


namespace Intuit.DORLEDEX.Profile.TaxModuleProvider
{
    /// <summary>
    /// Holds no state beyond its two injected dependencies, and each call re-reads configuration.
    /// </summary>
    public sealed class ModuleProvider : IModuleProvider
    {
        private readonly IConfigurationReader _configurationReader;
        private readonly ILog<ModuleProvider> _log;

        public ModuleProvider(ILog<ModuleProvider> log, IConfigurationReader configurationReader)
        {
            _configurationReader = configurationReader;
            _log = log;
        }

        /// <inheritdoc />
        public T GetTaxModule<T>(FeatureType featureType, TaxModuleType taxModuleType, int year) where T : GlobalModule
        {
            GetModuleConfiguration(featureType, taxModuleType, out var moduleTypeName, out var supportedYears);

            // Years are split on commas without trimming, so a value like "2019, 2020" holds "
            // 2020", which does not match 2020. An unlisted year returns null without loading
            // anything.
            if (supportedYears != null && supportedYears.Any() && supportedYears.Split(new[] {","}, StringSplitOptions.None)
                    .ToList().Contains(year.ToString()))
            {
                return GetModule<T>(moduleTypeName, Convert.ToString(year));
            }

            return null;
        }

        /// <inheritdoc />
        public Dictionary<int, T> GetTaxModules<T>(FeatureType featureType, TaxModuleType taxModuleType) where T : GlobalModule
        {
            GetModuleConfiguration(featureType, taxModuleType, out var moduleTypeName, out var supportedYears);

            var returnResult = new Dictionary<int, T>();

            if (supportedYears != null)
            {
                // An empty configuration value still splits into one empty entry.
                foreach (var year in supportedYears.Split(new[] {","}, StringSplitOptions.None))
                {
                    try
                    {
                        var entryPoint = GetModule<T>(moduleTypeName, year);
                        // A duplicate year makes Add throw, so that entry is logged and only the
                        // first load is kept.
                        returnResult.Add(Convert.ToInt32(year), entryPoint);
                    }
                    catch (Exception exception)
                    {
                        _log.Error("FAILED TO LOAD MODULE", exception);
                    }
                }
            }
            return returnResult;
        }

        /// <inheritdoc />
        public T GetLatestTaxModule<T>(FeatureType featureType, TaxModuleType taxModuleType) where T : GlobalModule
        {
            GetModuleConfiguration(featureType, taxModuleType, out var moduleTypeName, out var supportedYears);
            
            if (supportedYears!=null && supportedYears.Any())
            {
                // Years are compared as strings, which matches numeric order only while every year
                // has the same digit count. For example, "2019,2021,2020" gives "2021".
                var year = supportedYears.Split(new[] { "," }, StringSplitOptions.None)
                    .OrderByDescending(y=>y).FirstOrDefault();
                // Unlike GetTaxModules, a failed load here propagates to the caller.
                return GetModule<T>(moduleTypeName, year);
            }
            return null;
        }

        /// <inheritdoc />
        public T GetEarliestTaxModule<T>(FeatureType featureType, TaxModuleType taxModuleType) where T : GlobalModule
        {
            GetModuleConfiguration(featureType, taxModuleType, out var moduleTypeName, out var supportedYears);

            if (supportedYears != null && supportedYears.Any())
            {
                var year = supportedYears.Split(new[] { "," }, StringSplitOptions.None)
                    .OrderBy(y => y).FirstOrDefault();
                return GetModule<T>(moduleTypeName, year);
            }
            return null;
        }

        private void GetModuleConfiguration(FeatureType featureType, TaxModuleType taxModuleType, out string moduleTypeName, out string supportedYears)
        {
            var path = string.Empty;
            moduleTypeName = string.Empty;

            // Any other feature value leaves the path empty, so the configuration is read with an
            // empty key.
            switch (featureType)
            {
                case FeatureType.CorpLinking:
                    path = FeatureConfiguration.ProFileCorpLinkingConfiguration.TaxFileSupportedYearsPath;
                    break;
                case FeatureType.Hub:
                    path = FeatureConfiguration.ProFileHubConfiguration.TaxFileSupportedYearsPath;
                    break;
                case FeatureType.EFILE:
                    path = FeatureConfiguration.ProFileEFILEConfiguration.TaxFileSupportedYearsPath;
                    break;
            }

            //Convert moduleType to string
            moduleTypeName = Enum.GetName(typeof(TaxModuleType), taxModuleType);
            // The module type name fills the {0} placeholder. For example, EFILE and T1 give
            // efileservice\configuration\T1\years.
            path = string.Format(path, moduleTypeName);

            supportedYears = _configurationReader.GetConfiguration(path);
        }

        /// <summary>
        /// Loads "{moduleTypeName}{year}.dll" from the directory of this assembly and creates its exported
        /// type "{moduleTypeName}{year}Module", e.g. T2 and "2020" give T22020.dll and T22020Module. The
        /// type needs a public parameterless constructor and must be castable to T.
        /// </summary>
        private static T GetModule<T>(string moduleTypeName, string year) where T : GlobalModule
        {
            var newAssembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), $"{moduleTypeName}{year}.dll"));
            var exportedTypes = newAssembly.GetExportedTypes();
            var type = exportedTypes.FirstOrDefault(t => t.Name == $"{moduleTypeName}{year}Module");
            // If no exported type has the expected name, type is null and Activator.CreateInstance
            // throws ArgumentNullException. A type that cannot be cast to T throws
            // InvalidCastException.
            return (T)Activator.CreateInstance(type);
        }
    }
}

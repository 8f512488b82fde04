/*
 * Checks ModuleProvider against a settings file written for each test, in which a key per feature
 * and module type holds a comma-separated list of years. The tests cover getting all years'
 * modules, one year's module, the latest and the earliest, a listed year whose module cannot be
 * loaded, an unconfigured key, and which key each feature reads. Errors go to a recording logger
 * so tests can check what the provider logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Intuit.DORLEDEX.Accelerators.Configuration;
using Intuit.DORLEDEX.Accelerators.Logging;
using Intuit.DORLEDEX.Profile.TaxModuleProvider;
using Intuit.DORLEDEX.Profile.TaxModuleProvider.Model;
using Intuit.Tax.Global.Module;
using Xunit;

namespace TaxModuleProvider.Tests
{
    public class ModuleProviderTests
    {
        /// <summary>
        /// The backslashes are literal in this verbatim string, and they must match the settings
        /// line exactly, because the reader compares the text before the first '=' with the key.
        /// </summary>
        private const string HubT1Key = @"hub\configuration\T1\years";

        private sealed class RecordingLog : ILog<ModuleProvider>
        {
            /// <summary>
            /// Holds the exception from each Error call in call order; the message is dropped.
            /// </summary>
            public readonly List<Exception> Errors = new List<Exception>();

            public void Error(string message, Exception exception) => Errors.Add(exception);
        }

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so errors logged in one test
        /// never show up in another.
        /// </summary>
        private readonly RecordingLog _log = new RecordingLog();

        private ModuleProvider Provider(params string[] settingsLines)
        {
            // Each provider gets its own fresh temporary file, and the reader rereads it on every
            // GetConfiguration call.
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, settingsLines);
            return new ModuleProvider(_log, new SettingsFileConfigurationReader(path));
        }

        /// <summary>
        /// Returns null for a missing module, so the assertions compare it as null instead of
        /// throwing.
        /// </summary>
        private static string Name(GlobalModule module) => module?.GetType().Name;

        [Fact]
        public void GetTaxModules_ReturnsEachListedYearsModule()
        {
            var modules = Provider($"{HubT1Key}=2020,2019").GetTaxModules<GlobalModule>(FeatureType.Hub, TaxModuleType.T1);

            // The keys are sorted before comparing, so the test does not depend on the
            // dictionary's enumeration order.
            Assert.Equal(new[] { 2019, 2020 }, modules.Keys.OrderBy(y => y));
            Assert.Equal("T12019Module", Name(modules[2019]));
            Assert.Equal("T12020Module", Name(modules[2020]));
        }

        [Fact]
        public void GetTaxModule_ReturnsListedYearsModule_AndNullForAnUnlistedYear()
        {
            var provider = Provider($"{HubT1Key}=2020,2019");

            Assert.Equal("T12020Module", Name(provider.GetTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T1, 2020)));
            // 2018 is not in the list, so the expected result is null rather than an exception.
            Assert.Null(provider.GetTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T1, 2018));
        }

        [Fact]
        public void LatestAndEarliest_AreTakenFromAnUnorderedList()
        {
            var provider = Provider($"{HubT1Key}=2020,2019");

            // 2020 is listed first, so this shows that latest and earliest come from the year
            // values, not from their position in the list.
            Assert.Equal("T12020Module", Name(provider.GetLatestTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T1)));
            Assert.Equal("T12019Module", Name(provider.GetEarliestTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T1)));
        }

        [Fact]
        public void GetTaxModules_LogsAndSkipsAYearWithoutModuleAssembly()
        {
            // The test expects loading 2021 to fail with FileNotFoundException, which is logged
            // exactly once while 2019 still loads.
            var modules = Provider($"{HubT1Key}=2021,2019").GetTaxModules<GlobalModule>(FeatureType.Hub, TaxModuleType.T1);

            Assert.Equal(new[] { 2019 }, modules.Keys);
            Assert.IsType<FileNotFoundException>(Assert.Single(_log.Errors));
        }

        [Fact]
        public void UnconfiguredKey_GivesEmptyDictionaryAndNulls()
        {
            var provider = Provider($"{HubT1Key}=2020,2019");

            // Only the T1 key is written, so every T2 lookup finds no configuration.
            Assert.Empty(provider.GetTaxModules<GlobalModule>(FeatureType.Hub, TaxModuleType.T2));
            Assert.Null(provider.GetTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T2, 2020));
            Assert.Null(provider.GetLatestTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T2));
            Assert.Null(provider.GetEarliestTaxModule<GlobalModule>(FeatureType.Hub, TaxModuleType.T2));
        }

        [Theory]
        [InlineData(FeatureType.Hub, @"hub\configuration\T1\years")]
        [InlineData(FeatureType.CorpLinking, @"corplinking\configuration\T1\years")]
        [InlineData(FeatureType.EFILE, @"efileservice\configuration\T1\years")]
        public void EachFeature_ReadsItsOwnKey(FeatureType featureType, string key)
        {
            var provider = Provider($"{key}=2019");

            // Only the feature whose key was written finds the 2019 module; every other feature
            // reads a key that is missing from the file and gets null.
            foreach (var feature in Enum.GetValues<FeatureType>())
            {
                var expected = feature == featureType ? "T12019Module" : null;
                Assert.Equal(expected, Name(provider.GetTaxModule<GlobalModule>(feature, TaxModuleType.T1, 2019)));
            }
        }
    }
}

/*
 * Exposes the test adapter's configuration as JSON text for reading and writing. A write
 * deserialises the text and rejects it if the stored config changed after the caller read it.
 * Otherwise it saves the config through the adapter, which stamps a new LastModified.
 */
using TalvaLio.Model;
using System;

namespace TalvaLio.TestAdapter
{
    [JsonConfiguresAdapter(typeof(TestAppAdapter))]
    public class TestAppAdapterJsonConfigurationProvider : IJsonAdapterConfigurationProvider
    {
        /// <summary>
        /// Returns the full config, not filtered by computer; when the adapter returns null, that
        /// null is what gets passed to the serialiser.
        /// </summary>
        public string GetConfig(IAdapter adapter)
        {
            var config = ((TestAppAdapter)adapter).GetConfig();

            return JsonSerializerHelper.Serialize<Config>(config);
        }

        public void SetConfig(IAdapter adapter, string configJson)
        {
            var testAppAdapter = ((TestAppAdapter)adapter);

            var newConfig = JsonSerializerHelper.Deserialize<Config>(configJson);

            ThrowIfModifiedElsewhere(testAppAdapter, newConfig);

            testAppAdapter.SaveConfig(newConfig);
        }

        /// <summary>
        /// Optimistic concurrency check: the caller must send back the LastModified it read. It
        /// throws only when both timestamps are present and differ; if either is missing, the save
        /// goes ahead. For example, a write carrying a 10:00 stamp is rejected after another save
        /// stamped 10:05.
        /// </summary>
        private void ThrowIfModifiedElsewhere(TestAppAdapter testAppAdapter, Config newConfig)
        {
            var savedConfig = testAppAdapter.GetConfig();

            if (savedConfig != null && savedConfig.LastModified != null && newConfig.LastModified != null
                && savedConfig.LastModified != newConfig.LastModified)
            {
                throw new InvalidOperationException(TalvaLio.TestDataAdapter.Properties.Resources.ConfigModifiedSinceRead);
            }
        }
    }
}

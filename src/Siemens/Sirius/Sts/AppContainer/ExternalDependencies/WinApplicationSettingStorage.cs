/*
 * Keeps application settings in an in-memory dictionary seeded with UI language, metric system and
 * a null DefaultsSI entry. Nothing is written to disk, so values last only as long as the
 * instance.
 */
using Sts.Engine;
using System.Collections.Generic;

namespace Siemens.Sirius.Sts.AppContainer.ExternalDependencies
{
    public class WinApplicationSettingStorage : IApplicationSettingStorage
    {
        private Dictionary<string, object> _settings;

        public WinApplicationSettingStorage()
        {
            _settings = new Dictionary<string, object>();
            _settings.Add("UILanguage", "en");
            _settings.Add("MetricSystem", "SI");
            _settings.Add("DefaultsSI", null);
        }

        public WinApplicationSettingStorage(string language, string metricSystem)
        {
            _settings = new Dictionary<string, object>();
            _settings.Add("UILanguage", language);
            _settings.Add("MetricSystem", metricSystem);
            _settings.Add("DefaultsSI", null);
        }

        /// <summary>
        /// Returns null for a missing key and also for a stored value that is not a T; the seeded
        /// DefaultsSI also reads as null.
        /// </summary>
        public T GetKey<T>(string key) where T : class
        {
            if (_settings.TryGetValue(key, out var value))
                return value as T;

            return default(T);
        }

        /// <summary>
        /// The indexer adds a new key or overwrites an existing one, so repeated saves never throw.
        /// </summary>
        public void SaveKey<T>(string key, T value)
        {
            _settings[key] = value;
        }
    }
}

/*
 * Saves and loads a Settings object as indented UTF-8 JSON, with Write and Read using mirror-image
 * default-value rules.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Midarel.Json.Entity;

namespace Midarel.Json
{
    using File = System.IO.File;

    public class SettingJsonManager
    {
        private readonly Encoding JsonTextEncode = Encoding.UTF8;
        public void Write(Settings setting, string path)
        {
            // Ignore leaves out each property equal to its DefaultValue attribute, or to its type
            // default when it has none; Read's Populate puts those values back for members missing
            // from the file.
            JsonSerializerSettings jsonSerializerSettings =
                new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                };

            // Enums are written by name, not by number.
            jsonSerializerSettings.Converters.Add(new StringEnumConverter());
            // Stamps the caller's object with this assembly's version before writing, so the
            // object passed in is changed; an unavailable version gives string.Empty.
            setting.FileVersion = Assembly.GetExecutingAssembly()?.GetName()?.Version?.ToString() ?? string.Empty;
            var json = JsonConvert.SerializeObject(setting, Formatting.Indented, jsonSerializerSettings);
            File.WriteAllText(path, json, JsonTextEncode);
        }

        public Settings Read(string path)
        {
            JsonSerializerSettings jsonSerializerSettings =
                new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Populate,
                };

            var json = File.ReadAllText(path, JsonTextEncode);
            var result = JsonConvert.DeserializeObject<Settings>(json, jsonSerializerSettings);
            return result;
        }
    }
}

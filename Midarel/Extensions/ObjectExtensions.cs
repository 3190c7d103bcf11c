using Newtonsoft.Json;

namespace Midarel.Extensions
{
    public static class ObjectExtensions
    {
        public static T CloneableClone<T>(this T source)
            where T : class
        {
            // A null source gives null rather than serializing the literal "null".
            if (source == null)
            {
                return null;
            }

            var json = JsonConvert.SerializeObject(source);
            // Deep copy by a JSON round trip with default settings, so members marked JsonIgnore
            // come back at their initializer values, not copied.
            var deserialized = JsonConvert.DeserializeObject<T>(json);
            return deserialized;
        }
    }
}

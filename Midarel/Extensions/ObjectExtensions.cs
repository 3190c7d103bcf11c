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
            // come back at their initializer values, not copied. The copy is made as the source's
            // own type, so a T that is abstract or a base class gives a copy of the derived type.
            var deserialized = (T)JsonConvert.DeserializeObject(json, source.GetType());
            return deserialized;
        }
    }
}

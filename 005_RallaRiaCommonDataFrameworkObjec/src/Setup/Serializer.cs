using Newtonsoft.Json;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Reads setup lists (such as the built-in machine types or crops) from JSON text whose
    /// property names are those of the setup classes.
    /// </summary>
    public class Serializer
    {
        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

using Newtonsoft.Json;

namespace WTutor1D.DataLayer.Helpers
{
    public static class JsonHelper
    {
        /// <summary>
        /// Converts a JSON string into an instance of the target type.
        /// </summary>
        /// <typeparam name="T">the target type</typeparam>
        /// <param name="content">the content to convert</param>
        /// <returns>an instance of the type or null if conversion failed</returns>
        public static T Deserialize<T>(string content) where T : class
        {
            if (content == null)
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(content);
            }
            catch (JsonException)
            {
                // ignored
            }

            return null;
        }

        /// <summary>
        /// Converts an object into a JSON representation in a string in human-readable form.
        /// </summary>
        /// <param name="obj">the object to convert</param>
        /// <returns>a string with the object in JSON format</returns>
        public static string Serialize(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            try
            {
                return JsonConvert.SerializeObject(obj, Formatting.Indented);
            }
            catch (JsonException)
            {
                // ignored
            }

            return null;
        }
    }
}

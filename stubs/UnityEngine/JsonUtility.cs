// Stand-in for Unity's JsonUtility: public fields to and from JSON, handing on to the runtime's parser.
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}

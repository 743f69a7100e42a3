// Stand-in for the MiniJSON script: JSON text to and from Hashtable (objects), ArrayList (arrays),
// double (numbers), string, bool and null, handing on to the runtime's JSON parser.
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;

/// <summary>
/// Decoding parses the whole text with JsonDocument and converts it recursively into Hashtable,
/// ArrayList, double, string and bool. Encoding writes strings through JsonSerializer, so they are
/// escaped. Dictionaries become objects with their keys' ToString, and other enumerables become
/// arrays. Floats and doubles use round-trip invariant formatting.
/// </summary>
public static class MiniJSON
{
    /// <summary>The value the text holds, or null when it is not JSON.</summary>
    public static object jsonDecode(string json)
    {
        try
        {
            using JsonDocument doc = JsonDocument.Parse(json ?? "");
            return Convert(doc.RootElement);
        }
        catch (JsonException) { return null; }
    }

    static object Convert(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
                return table;
            case JsonValueKind.Array:
                var list = new ArrayList();
                foreach (JsonElement x in e.EnumerateArray()) list.Add(Convert(x));
                return list;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: return e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    public static string jsonEncode(object json)
    {
        var sb = new StringBuilder();
        Write(sb, json);
        return sb.ToString();
    }

    static void Write(StringBuilder sb, object v)
    {
        switch (v)
        {
            case null: sb.Append("null"); break;
            case string s: sb.Append(JsonSerializer.Serialize(s)); break;
            case bool b: sb.Append(b ? "true" : "false"); break;
            case IDictionary d:
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry en in d)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(sb, en.Key.ToString());
                    sb.Append(':');
                    Write(sb, en.Value);
                }
                sb.Append('}');
                break;
            case IEnumerable list:
                sb.Append('[');
                bool firstItem = true;
                foreach (object x in list)
                {
                    if (!firstItem) sb.Append(',');
                    firstItem = false;
                    Write(sb, x);
                }
                sb.Append(']');
                break;
            case float f: sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); break;
            case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); break;
            default: sb.Append(System.Convert.ToString(v, CultureInfo.InvariantCulture)); break;
        }
    }
}

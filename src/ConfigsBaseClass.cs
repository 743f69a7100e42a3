/*
 * Keeps settings in a Hashtable that init fills from JSON text or leaves empty, and that toJson
 * writes back. init must run before any other member, because data stays null until then.
 */
using System.Collections;

public class ConfigsBaseClass
{
    protected Hashtable data;

    public ConfigsBaseClass() { }

    public virtual void init(string jsonStr)
    {
        if (jsonStr == string.Empty)
        {
            data = new Hashtable();
		}
		else
		{
			data = MiniJSON.jsonDecode(jsonStr) as Hashtable;
		}
	}

    public object getKey(object key)
	{
		return data[key];
	}

    public void setValue(object key, object value)
    {
        // Hashtable.Add throws on a key that is already present, unlike the indexer writes used by
        // the derived properties.
        data.Add(key, value);
    }

    public string toJson()
	{
		return MiniJSON.jsonEncode(data);
	}
}

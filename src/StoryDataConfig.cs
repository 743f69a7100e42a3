/*
 * Keeps three tables, articleLike, articleCache and urlToLocalPath, in the base Hashtable. init
 * creates all three empty for an empty string, or decodes JSON. Each getter recreates and stores
 * its table if the loaded data lacks it.
 */
using System.Collections;

public class StoryDataConfig :ConfigsBaseClass
{
    public StoryDataConfig() { }
    public Hashtable articleLike
    {
        set
		{
			this.data["articleLike"] =value;
		}
        get
		{
			// The new table is stored before it is returned, so callers can fill it in place and
			// toJson saves the changes.
			if (data["articleLike"] == null)
			{
				data["articleLike"] = new Hashtable();
			}
			return data["articleLike"] as Hashtable;
		}
    }

    public Hashtable articleCache
    {
        set
		{
			this.data["articleCache"] =value;
		}
        get
		{
			if (data["articleCache"] == null)
			{
				data["articleCache"] = new Hashtable();
			}
			return data["articleCache"] as Hashtable;
		}
    }

    public Hashtable urlToLocalPath
    {
        set
		{
			this.data["urlToLocalPath"] =value;
		}
        get
		{
			if (data["urlToLocalPath"] == null)
			{
				data["urlToLocalPath"] = new Hashtable();
			}
			return data["urlToLocalPath"] as Hashtable;
		}
    }

    public override void init(string jsonStr)
    {
        if (jsonStr == string.Empty)
        {
            data = new Hashtable();
            // Pre-creating the three tables means toJson writes all three keys even if none of
            // them was ever read.
            data.Add("urlToLocalPath", new Hashtable());
            data.Add("articleCache", new Hashtable());
            data.Add("articleLike", new Hashtable());
        }
        else
        {
            base.init(jsonStr);
        }
    }
}

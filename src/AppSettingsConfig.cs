/*
 * Stores app settings (a guide flag, three volumes, the current skin and three tables of per-index
 * version strings) in the base Hashtable behind typed properties. init either builds defaults for
 * an empty string or decodes JSON through the base class. The getters convert loosely, so values
 * stored as floats by the defaults and values produced by the JSON decoder both read back. The
 * version-table getters rebuild a default table when the key is absent.
 */
using System;
using System.Collections;
using UnityEngine;

public class AppSettingsConfig :ConfigsBaseClass
{
    public AppSettingsConfig(){}

    override public void init(string jsonStr)
    {
        if (jsonStr == string.Empty)
        {
            // An empty string means nothing is saved yet, so the keys below are the defaults. Each
            // volume is boxed as a float so the getters' Convert calls read it back unchanged.
            data = new Hashtable();
            data.Add("bShowGuide", false);
            data.Add("musicVolume", (float)0.5);
            data.Add("buttonVolume", (float)1);
            data.Add("soundVolume", (float)1);
            if (Application.isEditor)
            {
                data.Add("currentSkin", "capable");
            }
            else
            {
                data.Add("currentSkin", "test");
            }

            Hashtable tempHashTable = new Hashtable();
            // The loop bound is inclusive, giving eight string keys "0" to "7". For example, i +
            // "" turns 3 into "3", so lookups must use string keys, not ints.
            for (int i = 0; i <= 7; ++i)
            {
                tempHashTable.Add(i + "", "1.*");
            }
            data.Add("skinABVersions", tempHashTable);

            tempHashTable = new Hashtable();
            for (int i = 0; i <= 7; ++i)
            {
                tempHashTable.Add(i + "", "1.*");
            }
            data.Add("ARSourceVersions", tempHashTable);

            tempHashTable = new Hashtable();
            for (int i = 0; i <= 7; ++i)
            {
                tempHashTable.Add(i + "", "1.*");
            }
            data.Add("skinUIVersions", tempHashTable);
        }
        else
        {
            base.init(jsonStr);
        }
    }

    public Hashtable skinABVersions
    {
        set
		{
			this.data["skinABVersions"] =value;
		}
        get
        {
            // A null here covers both a missing key and an explicit null, for instance JSON that
            // lacks this table. The rebuilt default is stored, so later reads and toJson see it.
            if (this.data["skinABVersions"] == null)
            {
                Hashtable tempHashTable = new Hashtable();
                for (int i = 0; i <= 7; ++i)
                {
                    tempHashTable.Add(i + "", "1.*");
                }
                data["skinABVersions"] = tempHashTable;
            }
            return this.data["skinABVersions"] as Hashtable; 
		}
    }
    public Hashtable ARSourceVersions
    {
        set
		{
			this.data["ARSourceVersions"] =value;
		}
        get
        {
            if (this.data["ARSourceVersions"] == null)
            {
                Hashtable tempHashTable = new Hashtable();
                for (int i = 0; i <= 7; ++i)
                {
                    tempHashTable.Add(i + "", "1.*");
                }
                data["ARSourceVersions"] = tempHashTable;
            }
            return this.data["ARSourceVersions"] as Hashtable; 
		}
    }
    public Hashtable skinUIVersions
    {
        set
		{
			this.data["skinUIVersions"] =value;
		}
        get
        {
            if (this.data["skinUIVersions"] == null)
            {
                Hashtable tempHashTable = new Hashtable();
                for (int i = 0; i <= 7; ++i)
                {
                    tempHashTable.Add(i + "", "1.*");
                }
                data["skinUIVersions"] = tempHashTable;
            }
            return this.data["skinUIVersions"] as Hashtable; 
		}
    }
    public string currentSkin
    {
        set
		{
			this.data["currentSkin"] =value;
		}
        get
		{
			// Convert.ToString gives an empty string when the key is missing.
			return Convert.ToString(data["currentSkin"]);
		}
    }

    public float soundVolume
    {
        set
		{
			this.data["soundVolume"] =value;
		}
        get
		{
			// Convert.ToDecimal accepts the boxed float default as well as whatever numeric type
			// the JSON decoder produced; a missing key reads as 0.
			return (float)Convert.ToDecimal(data["soundVolume"]);
		}
    }

    public bool bShowGuide
    {
        set
		{
			this.data["bShowGuide"] =value;
		}
        get
		{
			return Convert.ToBoolean(data["bShowGuide"]);
		}
    }

    public float musicVolume
    {
        set
		{
			this.data["musicVolume"] =value;
		}
        get
		{
			return (float)Convert.ToDecimal(data["musicVolume"]);
		}
    }

    public float buttonVolume
    {
        set
		{
			this.data["buttonVolume"] =value;
		}
        get
		{
			return (float)Convert.ToDecimal(data["buttonVolume"]);
		}
    }
}

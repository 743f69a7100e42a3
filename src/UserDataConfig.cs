/*
 * Holds user profile and login data (IDs and tokens, contact details, skins, points and version
 * state) in the base Hashtable behind typed properties. init seeds only versionState for an empty
 * string and otherwise decodes JSON, so most keys start absent. String, int and bool getters then
 * fall back to "", 0 and false through Convert. The collection getters create and store an empty
 * ArrayList or Hashtable on first read.
 */
using System;
using System.Collections;
using UnityEngine;

public class UserDataConfig :ConfigsBaseClass
{
    public UserDataConfig() { }

    public string gameID
    {
        set
		{
			this.data["gameID"] =value;
		}
        get
		{
			// Convert.ToString returns "" for a missing or null key, so an unset value and an
			// empty one read the same.
			return Convert.ToString(data["gameID"]);
		}
    }

    public string wx_unionID
    {
        set
		{
			this.data["wx_unionID"] =value;
		}
        get
		{
			return Convert.ToString(data["wx_unionID"]);
		}
    }

    public string wx_refresh_token
    {
        set
		{
			this.data["wx_refresh_token"] =value;
		}
        get
		{
			return Convert.ToString(data["wx_refresh_token"]);
		}
    }

    public string wx_access_token
    {
        set
		{
			this.data["wx_access_token"] =value;
		}
        get
		{
			return Convert.ToString(data["wx_access_token"]);
		}
    }

    public string wx_openid
    {
        set
		{
			this.data["wx_openid"] =value;
		}
        get
		{
			return Convert.ToString(data["wx_openid"]);
		}
    }

    public ArrayList activeSkins
    {
        set
		{
			this.data["activeSkins"] =value;
		}
        get
		{
			// Storing the new list before returning it lets callers add skins in place and have
			// toJson include them.
			if (data["activeSkins"] == null)
			{
				data["activeSkins"] = new ArrayList();
			}
			return data["activeSkins"] as ArrayList;
		}
    }

    public string options
    {
        set
		{
			this.data["options"] =value;
		}
        get
		{
			return Convert.ToString(data["options"]);
		}
    }

    public string mobile
    {
        set
		{
			this.data["mobile"] =value;
		}
        get
		{
			return Convert.ToString(data["mobile"]);
		}
    }

    public string headImage
    {
        set
		{
			this.data["headImage"] =value;
		}
        get
		{
			return Convert.ToString(data["headImage"]);
		}
    }

    public string qq
    {
        set
		{
			this.data["qq"] =value;
		}
        get
		{
			return Convert.ToString(data["qq"]);
		}
    }

    public string email
    {
        set
		{
			this.data["email"] =value;
		}
        get
		{
			return Convert.ToString(data["email"]);
		}
    }

    public string address
    {
        set
		{
			this.data["address"] =value;
		}
        get
		{
			return Convert.ToString(data["address"]);
		}
    }

    public string city
    {
        set
		{
			this.data["city"] =value;
		}
        get
		{
			return Convert.ToString(data["city"]);
		}
    }

    public string province
    {
        set
		{
			this.data["province"] =value;
		}
        get
		{
			return Convert.ToString(data["province"]);
		}
    }

    public int nowModelID
    {
        set
		{
			this.data["nowModelID"] =value;
		}
        get
		{
			// Going through decimal accepts both a boxed int from the setter and a decoded JSON
			// number. The cast truncates toward zero, so 2.7 reads as 2, and a value outside the
			// int range throws OverflowException.
			return (int)Convert.ToDecimal(data["nowModelID"]);
		}
    }

    public int sex
    {
        set
		{
			this.data["sex"] =value;
		}
        get
		{
			return (int)Convert.ToDecimal(data["sex"]);
		}
    }

    public string nickName
    {
        set
		{
			this.data["nickName"] =value;
		}
        get
		{
			return Convert.ToString(data["nickName"]);
		}

    }

    public string trueName
    {
        set
		{
			this.data["trueName"] =value;
		}
        get
		{
			return Convert.ToString(data["trueName"]);
		}

    }

    public int status
    {
        set
		{
			this.data["status"] =value;
		}
        get
		{
			return (int)Convert.ToDecimal(data["status"]);
		}
    }

    public string token
    {
        set
		{
			this.data["token"] =value;
		}
        get
		{
			return Convert.ToString(data["token"]);
		}
    }

    public string loginType
    {
        set
		{
			this.data["loginType"] =value;
		}
        get
		{
			return Convert.ToString(data["loginType"]);
		}
    }

    public string phoneNum
    {
        set
		{
			this.data["phoneNum"] =value;
		}
        get
		{
			return Convert.ToString(data["phoneNum"]);
		}

    }

    public bool bGuest
    {
        set
		{
			this.data["bGuest"] =value;
		}
        get
		{
			// Convert.ToBoolean returns false for a missing key and also parses the strings "True"
			// or "False"; other strings throw FormatException.
			return Convert.ToBoolean(data["bGuest"]);
		}

    }

    public Hashtable UserPoints
    {
        set
		{
			this.data["UserPoints"] =value;
		}
        get
		{
			// Same lazy creation as activeSkins, here with a Hashtable.
			if (data["UserPoints"] == null)
			{
				data["UserPoints"] = new Hashtable();
			}
			return data["UserPoints"] as Hashtable;
		}
    }

    public Hashtable UserHeadimg
    {
        set
		{
			this.data["UserHeadimg"] =value;
		}
        get
		{
			if (data["UserHeadimg"] == null)
			{
				data["UserHeadimg"] = new Hashtable();
			}
			return data["UserHeadimg"] as Hashtable;
		}
    }
    ////版本状态
    public string versionState
    {
        set
		{
			this.data["versionState"] =value;
		}
        get
		{
			// Reads "none" after an empty-string init; JSON-loaded data that lacks the key reads
			// as "" instead.
			return Convert.ToString(data["versionState"]);
		}
    }

    ////解析json
    public override void init(string jsonStr)
    {
        if (jsonStr == string.Empty)
        {
            // Only versionState gets a default; every other key is left to its getter's fallback.
            data = new Hashtable();
            data.Add("versionState", "none");
        }
        else
        {
            base.init(jsonStr);
        }
    }
}

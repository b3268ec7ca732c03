/*
 * Turns MiniJSON text, or objects MiniJSON already produced, into plain data classes, expecting
 * every leaf value to be a JSON string. Flags count as true only for the exact string "1", and
 * numbers are parsed from strings with int.Parse or float.Parse. A missing key throws
 * KeyNotFoundException, and a non-string value fails the cast. PhraseJsonObjToararms re-serializes
 * each element so that it can reuse PhraseJsonToARSource, which calls PhraseJsonToTrasformLocate
 * when iflocation is "1" or "2". The two Asset methods draw random entries according to a kind
 * code.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;


/// <summary>
/// JSON本地缓存解析
/// </summary>
public class mJsonPhrase
{
    public mJsonPhrase()
    {

    }
    /// <summary>
    /// havelinkstring keeps the raw text, while havelink holds the same value as a bool that is
    /// true only for "1".
    /// </summary>
    public _ObjectMessageInfo PhraseJsonToObjMessageInfo(string js)
    {
        Dictionary<string, object> mdic = Json.Deserialize(js) as Dictionary<string, object>;
        return new _ObjectMessageInfo
        {
            kind = (string)mdic["kind"],
            armtable = (string)mdic["armtable"],
            armindex = (string)mdic["armindex"],
            content = (string)mdic["content"],

            havelinkstring = (string)mdic["havelink"],
            havelink = (string)mdic["havelink"] == "1",
            link = (string)mdic["link"],

            havepic = (string)mdic["havepic"] == "1",
            piclink = (string)mdic["piclink"],

            ifstay = (string)mdic["ifstay"] == "1",
            lasttime = float.Parse((string)mdic["lasttime"])
        };
    }
    /// <summary>
    /// js must be a List&lt;object&gt; of Dictionary&lt;string, object&gt;, as MiniJSON yields for
    /// an array of objects. The JSON key "mcontent" is stored in carmindex, and "dex" is parsed to
    /// the int primary key.
    /// </summary>
    public List<arindex> PhraseJsonObjToarindexes(object js)
    {
        List<object> indexObjs = (List<object>)js;
        List<arindex> arindexes = new List<arindex>();
        for (int i = 0; i < indexObjs.Count; i++)
        {
            arindex marindex = new arindex();
            Dictionary<string, object> mdic = (Dictionary<string, object>)indexObjs[i];
            marindex.cdex = int.Parse((string)mdic["dex"]);
            marindex.cindexname = (string)mdic["name"];
            marindex.chash = (string)mdic["hash"];
            marindex.cloadkind = (string)mdic["loadkind"];
            marindex.carmindex = (string)mdic["mcontent"];
            marindex.cignor = (string)mdic["ignor"]; //判断不再加载
            marindex.csearch = (string)mdic["search"];
            marindex.cicopath = (string)mdic["icopath"];
            arindexes.Add(marindex);
        }
        return arindexes;
    }
    public List<ararm> PhraseJsonObjToararms(object js)
    {
        List<object> araobjs = (List<object>)js;
        List<ararm> aralist = new List<ararm>();
        for (int i = 0; i < araobjs.Count; i++)
        {
            // The element is turned back into text so that the single-object parser can be reused.
            // Its tl result is discarded here, and only the raw location string is kept in
            // clocation.
            ARSource mARSource = PhraseJsonToARSource(Json.Serialize(araobjs[i]));
            ararm NewAra = new ararm
            {
                cindex = int.Parse(mARSource.index),
                cname = mARSource.name,
                cversion = mARSource.version,
                cnoticeid = mARSource.noticeid,
                cpath = mARSource.path,
                cmovpath = mARSource.movpath,
                ciflocation = mARSource.iflocation,
                clocation = mARSource.locationstring
            };
            aralist.Add(NewAra);
        }

        return aralist;
    }
    public AppVersionInfo PhraseJsonToAppVersionInfo(string js)
    {
        Dictionary<string, object> mdic = Json.Deserialize(js) as Dictionary<string, object>;

        return new AppVersionInfo
        {
            nowversion = float.Parse((string)mdic["nowversion"]),
            url = (string)mdic["url"],
            enabled = (string)mdic["enabled"] == "1",
            randomrate = int.Parse((string)mdic["randomrate"]),
            messagetime = float.Parse((string)mdic["messagetime"]),
            StartM = (string)mdic["StartM"] == "1",
            Minfo = (string)mdic["Minfo"],
            StartA = (string)mdic["StartA"] == "1",
            Atable = (string)mdic["Atable"],
            Aname = (string)mdic["Aname"]
        };
    }
    /// <summary>
    /// Expects three arrays of three numeric strings, for example
    /// [["0","1","2"],["0","90","0"],["1","1","1"]], which gives t=(0,1,2), r=(0,90,0) and
    /// s=(1,1,1). locatekind is left null for the caller to set.
    /// </summary>
    public TrasformLocate PhraseJsonToTrasformLocate(string js)
    {
        List<object> mlist = Json.Deserialize(js) as List<object>;
        return
        new TrasformLocate
        {
            t = new Vector3(float.Parse((string)((List<object>)mlist[0])[0]), float.Parse((string)((List<object>)mlist[0])[1]), float.Parse((string)((List<object>)mlist[0])[2])),
            r = new Vector3(float.Parse((string)((List<object>)mlist[1])[0]), float.Parse((string)((List<object>)mlist[1])[1]), float.Parse((string)((List<object>)mlist[1])[2])),
            s = new Vector3(float.Parse((string)((List<object>)mlist[2])[0]), float.Parse((string)((List<object>)mlist[2])[1]), float.Parse((string)((List<object>)mlist[2])[2]))
        };
    }
    public ARSource PhraseJsonToARSource(string js)
    {
        Dictionary<string, object> mdic = Json.Deserialize(js) as Dictionary<string, object>;

        //判断是否带有位置信息
        ARSource mARSource = new ARSource();
        mARSource.index = (string)mdic["index"];
        mARSource.name = (string)mdic["name"];
        mARSource.version = (string)mdic["version"];
        mARSource.noticeid = (string)mdic["noticeid"];
        // The two parts are joined with no separator added, so "a" and "b" give "ab".
        mARSource.path = (string)mdic["path"] + (string)mdic["pathcontent"];
        mARSource.movpath = (string)mdic["movpath"];
        mARSource.iflocation = (string)mdic["iflocation"];
        mARSource.locationstring = (string)mdic["location"];
        // "1" and "2" parse the location the same way and differ only in locatekind. Any other
        // value leaves tl null, although locationstring is still copied.
        if ((string)mdic["iflocation"] == "1")
        {
            mARSource.tl = PhraseJsonToTrasformLocate((string)mdic["location"]);
            mARSource.tl.locatekind = "1";
        }

        else if ((string)mdic["iflocation"] == "2")
        {
            mARSource.tl = PhraseJsonToTrasformLocate((string)mdic["location"]);
            mARSource.tl.locatekind = "2";
        }

        else
            mARSource.tl = null;
        return mARSource;
    }

    /// <summary>
    /// js is an array of arrays of strings. With "a", one random string is taken from each inner
    /// array, so [["x","y"],["z"]] gives x or y, then z. With "b", one random inner array is copied
    /// whole. With "cN", up to N distinct entries are drawn from one random inner array. Any other
    /// kind returns null.
    /// </summary>
    public List<string> PhraseJsonToAssetarray(string js, string kind)
    {
        List<object> lists = Json.Deserialize(js) as List<object>;
        List<string> retnLis = new List<string>();
        if (kind == "a")
        {
            for (int i = 0; i < lists.Count; i++)
            {
                retnLis.Add(

                    (string)((List<object>)lists[i])[
                        UnityEngine.Random.Range(
                            0, ((List<object>)lists[i]).Count)]

                    );
            }
            return retnLis;
        }
        else if (kind == "b")
        {
            List<object> mlist = (List<object>)lists[UnityEngine.Random.Range(0, lists.Count)];
            for (int i = 0; i < mlist.Count; i++)
            {
                retnLis.Add((string)mlist[i]);
            }
            return retnLis;
        }
        else if (kind.Substring(0, 1) == "c")
        {
            // TrimStart strips the leading 'c' characters, so "c3" becomes 3.
            int maxCount = int.Parse(kind.TrimStart('c'));
            List<object> mlist = (List<object>)lists[UnityEngine.Random.Range(0, lists.Count)];
            // Caps the draw at the list size, so "c5" on a three-item array returns all three
            // items in random order.
            int takeCount = Mathf.Min(maxCount, mlist.Count);
            for (int i = 0; i < takeCount; i++)
            {
                int rd = UnityEngine.Random.Range(0, mlist.Count);
                retnLis.Add((string)mlist[rd]);
                // Removing the picked item prevents repeats. This changes the deserialized list,
                // which is local to this call.
                mlist.RemoveAt(rd);
            }
            return retnLis;
        }
        return null;
    }

    /// <summary>
    /// Works like PhraseJsonToAssetarray, but each inner element is an object. Key/value pairs are
    /// picked instead of strings, and an unknown kind returns null.
    /// </summary>
    public Dictionary<string, string> PhraseJsonToAssetDict(string js, string kind)
    {
        List<object> lists = Json.Deserialize(js) as List<object>;

        Dictionary<string, string> retnDic = new Dictionary<string, string>();
        if (kind == "a")
        {
            for (int i = 0; i < lists.Count; i++)
            {
                Dictionary<string, object> mDic = (Dictionary<string, object>)lists[i];
                List<string> keylist = new List<string>(mDic.Keys);
                int rd = UnityEngine.Random.Range(0, keylist.Count);
                // When two objects yield the same randomly chosen key, the later pick replaces the earlier one.
                retnDic[keylist[rd]] = (string)mDic[keylist[rd]];
            }
            return retnDic;
        }
        else if (kind == "b")
        {
            Dictionary<string, object> mDic = (Dictionary<string, object>)lists[UnityEngine.Random.Range(0, lists.Count)];
            List<string> keylist = new List<string>(mDic.Keys);
            // mDic.Count equals keylist.Count, so every key is copied once.
            for (int i = 0; i < mDic.Count; i++)
            {
                retnDic.Add(keylist[i], (string)mDic[keylist[i]]);
            }
            return retnDic;
        }
        else if (kind.Substring(0, 1) == "c")
        {
            int maxCount = int.Parse(kind.TrimStart('c'));
            Dictionary<string, object> mDic = (Dictionary<string, object>)lists[UnityEngine.Random.Range(0, lists.Count)];
            List<string> keylist = new List<string>(mDic.Keys);
            int takeCount = Mathf.Min(maxCount, keylist.Count);
            for (int i = 0; i < takeCount; i++)
            {
                int rd = UnityEngine.Random.Range(0, keylist.Count);
                // Add cannot hit a duplicate here, because each key is removed from keylist after
                // it is drawn.
                retnDic.Add(keylist[rd], (string)mDic[keylist[rd]]);
                keylist.RemoveAt(rd);
            }
            return retnDic;
        }
        return null;
    }
}

/// <summary>
/// Holds the three vectors parsed from a location array, in the order t, r, s. locatekind is set to
/// "1" or "2" by PhraseJsonToARSource.
/// </summary>
public class TrasformLocate
{
    public TrasformLocate()
    {

    }
    public Vector3 t { get; set; }
    public Vector3 r { get; set; }
    public Vector3 s { get; set; }

    public string locatekind { get; set; }
}
/// <summary>
/// Holds one AR entry parsed from JSON, with its fields kept as strings. tl stays null unless
/// iflocation is "1" or "2".
/// </summary>
public class ARSource
{
    public ARSource()
    {

    }
    public string index { get; set; }
    public string name { get; set; }
    public string version { get; set; }
    public string noticeid { get; set; }
    public string path { get; set; }
    public string movpath { get; set; }
    public string iflocation { get; set; }
    public string locationstring { get; set; }
    public TrasformLocate tl { get; set; }
}
/// <summary>
/// Filled by PhraseJsonToAppVersionInfo. Its bool fields are true only when the JSON held "1", and
/// randomrate is parsed as an int.
/// </summary>
public class AppVersionInfo
{
    public AppVersionInfo()
    {

    }
    public float nowversion { get; set; }
    public string url { get; set; }
    public bool enabled { get; set; }
    public int randomrate { get; set; }
    public float messagetime { get; set; }
    public bool StartM { get; set; }
    public string Minfo { get; set; }
    public bool StartA { get; set; }
    public string Atable { get; set; }
    public string Aname { get; set; }
}

public class MessageObj
{
    public string messagetxt;
    public bool HaveLink;
    public string messageLink;
    public float showTime;
    public GameObject EnventObj;


    /// <summary>
    /// Any HavelinkString other than exactly "0", including "1", null or empty, counts as having a
    /// link. Stime must parse with float.Parse, or the constructor throws.
    /// </summary>
    public MessageObj(string mestxt, string HavelinkString, string meslink, string Stime, GameObject evObj = null)
    {
        messagetxt = mestxt;

        if (HavelinkString == "0")
        {
            HaveLink = false;
            messageLink = null;
        }

        else
        {
            HaveLink = true;
            messageLink = meslink;
        }


        showTime = float.Parse(Stime);
        EnventObj = evObj;
    }

}

/// <summary>
/// Serializable lets Unity serialize these public fields. havelinkstring and havelink hold the same
/// JSON value, in raw and bool form.
/// </summary>
[System.Serializable]
public class _ObjectMessageInfo
{
    public string kind;
    public string armtable;
    public string armindex;
    public string content;
    public string havelinkstring;
    public bool havelink;
    public string link;
    public bool havepic;
    public string piclink;
    public bool ifstay;
    public float lasttime;
}

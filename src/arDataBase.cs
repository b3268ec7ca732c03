/*
 * Defines the row shapes for the local AR database through SimpleSQL attributes, plus one
 * in-memory bundle. ararm and arindex rows are keyed by an explicit PrimaryKey value that the
 * caller must supply, and arlink rows get their key assigned automatically.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

/// <summary>
/// 本地AR数据库
/// </summary>


public class ararm
{
    public ararm()
    {

    }
    [PrimaryKey]
    public int cindex { get; set; }
    public string cname { get; set; }
    public string cversion { get; set; }
    public string cnoticeid { get; set; }
    public string cpath { get; set; }
    public string cmovpath { get; set; }
    public string ciflocation { get; set; }
    public string clocation { get; set; }
}


public class arindex
{
    public arindex()
    {

    }
    [PrimaryKey]
    public int cdex { get; set; }
    public string cindexname { get; set; }
    public string chash { get; set; }
    public string cloadkind { get; set; }
    public string carmindex { get; set; }
    public string cignor { get; set; }
    public string csearch { get; set; }
    public string cicopath { get; set; }
}

public class arlink
{
    public arlink()
    {

    }
    /// <summary>
    /// AutoIncrement lets the database assign cdex on insert, so new arlink rows need no key set by
    /// the caller.
    /// </summary>
    [AutoIncrement, PrimaryKey]
    public int cdex { get; set; }
    public string cname { get; set; }
    public string clinkarm { get; set; }
}

/// <summary>
/// Groups one arindex with its ararm rows in memory; the constructor creates an empty list so
/// callers can Add at once.
/// </summary>
public class arlodarsource
{
    public List<ararm> ararmlist;
    public arindex sourcearindex;
    public arlodarsource()
    {
        ararmlist = new List<ararm>();
    }
}

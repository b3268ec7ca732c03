/*
 * Feeds mJsonPhrase hand-built JSON text and Json.Deserialize results and checks what it builds:
 * "1" and "0" flags read as true and false, numeric strings become int or float, location triples
 * fill tl, and the asset helpers pick randomly or fixed by mode. The throwing cases record which
 * exception each kind of bad input surfaces as.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiniJSON;
using Xunit;

public class mJsonPhraseTests
{
    readonly mJsonPhrase phrase = new mJsonPhrase();

    const string Message = """{"kind":"k","armtable":"t","armindex":"3","content":"c","havelink":"1","link":"l","havepic":"0","piclink":"p","ifstay":"1","lasttime":"2.5"}""";

    /// <summary>
    /// Varies only index, iflocation and location, and Json.Serialize writes every value as a JSON
    /// string.
    /// </summary>
    static string Arm(string index, string iflocation, string location)
    {
        return Json.Serialize(new Dictionary<string, object>
        {
            { "index", index }, { "name", "cube" }, { "version", "1" }, { "noticeid", "n" }, { "path", "ar/" },
            { "pathcontent", "cube.ab" }, { "movpath", "m" }, { "iflocation", iflocation }, { "location", location }
        });
    }

    [Fact]
    public void MessageInfoReadsFlagsAndTime()
    {
        _ObjectMessageInfo info = phrase.PhraseJsonToObjMessageInfo(Message);
        Assert.Equal("1", info.havelinkstring);
        Assert.True(info.havelink);
        Assert.False(info.havepic);
        Assert.True(info.ifstay);
        Assert.Equal(2.5f, info.lasttime);
        Assert.Equal("l", info.link);

        // Renaming the link key throws KeyNotFoundException, and an unquoted 2.5 deserializes to a
        // double, which fails with InvalidCastException.
        Assert.Throws<KeyNotFoundException>(() => phrase.PhraseJsonToObjMessageInfo(Message.Replace("\"link\"", "\"x\"")));
        Assert.Throws<InvalidCastException>(() => phrase.PhraseJsonToObjMessageInfo(Message.Replace("\"2.5\"", "2.5")));
    }

    [Fact]
    public void MessageObjDropsTheLinkOnlyForZero()
    {
        // Only "0" drops the link, leaving HaveLink false and messageLink null, while an empty
        // flag keeps it. The show time "3" becomes 3f, and "soon" throws FormatException.
        MessageObj none = new MessageObj("m", "0", "l", "3");
        Assert.False(none.HaveLink);
        Assert.Null(none.messageLink);
        Assert.Equal(3f, none.showTime);

        MessageObj empty = new MessageObj("m", "", "l", "3");
        Assert.True(empty.HaveLink);
        Assert.Equal("l", empty.messageLink);

        Assert.Throws<FormatException>(() => new MessageObj("m", "1", "l", "soon"));
    }

    [Fact]
    public void AppVersionInfoIsParsed()
    {
        // randomrate "7" becomes the int 7, and StartM "0" and StartA "1" map to false and true.
        AppVersionInfo info = phrase.PhraseJsonToAppVersionInfo("""{"nowversion":"1.5","url":"u","enabled":"1","randomrate":"7","messagetime":"4","StartM":"0","Minfo":"i","StartA":"1","Atable":"t","Aname":"a"}""");
        Assert.Equal(1.5f, info.nowversion);
        Assert.True(info.enabled);
        Assert.Equal(7, info.randomrate);
        Assert.Equal(4f, info.messagetime);
        Assert.False(info.StartM);
        Assert.True(info.StartA);
        Assert.Equal("a", info.Aname);
    }

    [Fact]
    public void ARSourceJoinsPathAndParsesLocationOnlyForOneAndTwo()
    {
        // Row one feeds t, row two r and row three s, each as x, y, z, so t.y is 1.5, r.y is 90
        // and s.z is 2.
        const string location = """[["0","1.5","0"],["0","90","0"],["1","1","2"]]""";
        foreach (string kind in new[] { "1", "2" })
        {
            ARSource source = phrase.PhraseJsonToARSource(Arm("4", kind, location));
            Assert.Equal("ar/cube.ab", source.path);
            Assert.Equal(kind, source.tl.locatekind);
            Assert.Equal(1.5f, source.tl.t.y);
            Assert.Equal(90f, source.tl.r.y);
            Assert.Equal(2f, source.tl.s.z);
        }

        // With iflocation "0" the location text is kept as given and not parsed, so "not json"
        // passes and tl stays null.
        ARSource plain = phrase.PhraseJsonToARSource(Arm("4", "0", "not json"));
        Assert.Null(plain.tl);
        Assert.Equal("not json", plain.locationstring);

        // A location with only two rows throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => phrase.PhraseJsonToARSource(Arm("4", "1", """[["0","0","0"],["0","0","0"]]""")));
    }

    [Fact]
    public void IndexRowsComeFromADeserializedList()
    {
        object list = Json.Deserialize("""[{"dex":"5","name":"poster","hash":"h","loadkind":"l","mcontent":"1,2","ignor":"0","search":"s","icopath":"i.png"}]""");
        // dex "5" becomes the int 5, while mcontent "1,2" is kept unsplit as carmindex.
        arindex row = Assert.Single(phrase.PhraseJsonObjToarindexes(list));
        Assert.Equal(5, row.cdex);
        Assert.Equal("poster", row.cindexname);
        Assert.Equal("1,2", row.carmindex);
        Assert.Equal("i.png", row.cicopath);
    }

    [Fact]
    public void ArmRowsKeepInputOrderAndLocation()
    {
        const string location = """[["0","0","0"],["0","0","0"],["1","1","1"]]""";
        object list = Json.Deserialize("[" + Arm("2", "1", location) + "," + Arm("1", "0", "") + "]");
        List<ararm> rows = phrase.PhraseJsonObjToararms(list);
        // Rows keep the list's order, 2 before 1, and clocation keeps the raw location string. An
        // index of "one" throws FormatException.
        Assert.Equal(new[] { 2, 1 }, rows.Select(r => r.cindex));
        Assert.Equal(location, rows[0].clocation);
        Assert.Equal("ar/cube.ab", rows[1].cpath);

        Assert.Throws<FormatException>(() => phrase.PhraseJsonObjToararms(Json.Deserialize("[" + Arm("one", "0", "") + "]")));
    }

    [Fact]
    public void AssetArrayPicks()
    {
        const string js = """[["x","y","z"],["x","y","z"]]""";
        // Mode "a" picks one random item from each inner array, so [["x","y"],["z"]] gives x or y,
        // then z.
        List<string> a = phrase.PhraseJsonToAssetarray("""[["x","y"],["z"]]""", "a");
        Assert.Equal(2, a.Count);
        Assert.Contains(a[0], new[] { "x", "y" });
        Assert.Equal("z", a[1]);

        // For two identical rows, "b" returns three items, not six. "c" with a count returns that
        // many distinct items, a count of nine yields all three, and an unknown mode returns null.
        Assert.Equal(new[] { "x", "y", "z" }, phrase.PhraseJsonToAssetarray(js, "b"));
        List<string> two = phrase.PhraseJsonToAssetarray(js, "c2");
        Assert.Equal(2, two.Distinct().Count());
        Assert.Equal(new[] { "x", "y", "z" }, phrase.PhraseJsonToAssetarray(js, "c9").OrderBy(s => s));
        Assert.Null(phrase.PhraseJsonToAssetarray(js, "d"));
    }

    [Fact]
    public void AssetDictPicks()
    {
        const string shared = """[{"title":"x","text":"a"},{"title":"y","text":"b"}]""";
        // The picks are random, so the check repeats thirty times; mode "a" returns one or two
        // entries, each value taken from either object under its own key.
        for (int i = 0; i < 30; i++)
        {
            Dictionary<string, string> a = phrase.PhraseJsonToAssetDict(shared, "a");
            Assert.InRange(a.Count, 1, 2);
            Assert.All(a, p => Assert.Contains(p.Value, p.Key == "title" ? new[] { "x", "y" } : new[] { "a", "b" }));
        }

        const string js = """[{"k":"v","l":"w"},{"k":"v","l":"w"}]""";
        // "b" copies one whole object, "c1" keeps one entry, and "c5" asks for more than the two
        // keys and gets two.
        Assert.Equal(new Dictionary<string, string> { { "k", "v" }, { "l", "w" } }, phrase.PhraseJsonToAssetDict(js, "b"));
        Assert.Single(phrase.PhraseJsonToAssetDict(js, "c1"));
        Assert.Equal(2, phrase.PhraseJsonToAssetDict(js, "c5").Count);
        Assert.Null(phrase.PhraseJsonToAssetDict(js, "d"));
    }
}

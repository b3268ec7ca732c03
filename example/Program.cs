// Plays the engine's part for MouseOrbit (a scene of three objects and a coroutine runner), then a
// calling script's part for mJsonPhrase (a small cache turned into rows).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using MiniJSON;
using UnityEngine;

public class Program
{
    /// <summary>
    /// Every value is a JSON string, so dex "1" is printed as the first number on the index line.
    /// </summary>
    const string IndexCache = """[{"dex":"1","name":"poster","hash":"h1","loadkind":"0","mcontent":"1,2","ignor":"0","search":"poster","icopath":"ico/poster.png"}]""";

    /// <summary>
    /// The first row's location is a string that itself holds three string triples, while the
    /// second row has iflocation "0" and an empty location. The printout's cpath shows path and
    /// pathcontent joined, as in ar/cube.ab.
    /// </summary>
    const string ArmCache = """
        [{"index":"1","name":"cube","version":"1","noticeid":"0","path":"ar/","pathcontent":"cube.ab","movpath":"","iflocation":"1","location":"[[\"0\",\"1.5\",\"0\"],[\"0\",\"90\",\"0\"],[\"1\",\"1\",\"1\"]]"},
         {"index":"2","name":"movie","version":"1","noticeid":"0","path":"mov/","pathcontent":"intro.mp4","movpath":"mov/intro.mp4","iflocation":"0","location":""}]
        """;

    public static void Main()
    {
        // The orbit starts with ga's camera on, ga2 inactive and its own gameObject's camera off,
        // which the "before" line prints.
        GameObject first = new GameObject { camera = new Camera { enabled = true } };
        GameObject second = new GameObject();
        second.SetActive(false);
        GameObject third = new GameObject { camera = new Camera { enabled = false } };
        MouseOrbit orbit = new MouseOrbit { ga = first, ga2 = second, gameObject = third };

        PrintScene("before", orbit);
        IEnumerator start = orbit.Start();
        // Steps the coroutine by hand until MoveNext returns false. Each yielded WaitForSeconds
        // blocks the thread for its seconds, so with Start's single ten-second wait the "after"
        // line appears about ten seconds later.
        while (start.MoveNext())
        {
            WaitForSeconds wait = start.Current as WaitForSeconds;
            if (wait != null)
            {
                Console.WriteLine("waiting " + wait.seconds + " s");
                Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
            }
        }
        PrintScene("after", orbit);

        mJsonPhrase phrase = new mJsonPhrase();
        List<arindex> indexes = phrase.PhraseJsonObjToarindexes(Json.Deserialize(IndexCache));
        arlodarsource source = new arlodarsource();
        // Takes the first index row, so an empty cache would make indexes[0] throw
        // ArgumentOutOfRangeException.
        source.sourcearindex = indexes[0];
        source.ararmlist.AddRange(phrase.PhraseJsonObjToararms(Json.Deserialize(ArmCache)));

        Console.WriteLine("index " + source.sourcearindex.cdex + " " + source.sourcearindex.cindexname + " " + source.sourcearindex.cicopath);
        // Arms print in cache order, 1 then 2.
        foreach (ararm arm in source.ararmlist)
        {
            Console.WriteLine("  arm " + arm.cindex + " " + arm.cname + " " + arm.cpath);
        }
    }

    static void PrintScene(string when, MouseOrbit orbit)
    {
        Console.WriteLine(when + ": ga camera " + (orbit.ga.camera.enabled ? "on" : "off")
            + ", ga2 " + (orbit.ga2.activeSelf ? "active" : "inactive")
            + ", MouseOrbit camera " + (orbit.gameObject.camera.enabled ? "on" : "off"));
    }
}

/*
 * Drives MouseOrbit.Start one step at a time to pin down the order of its effects: the first step
 * yields a ten-second WaitForSeconds and changes nothing, and the second step finishes the
 * coroutine.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class MouseOrbitTests
{
    [Fact]
    public void StartWaitsTenSecondsThenHandsTheViewOver()
    {
        GameObject first = new GameObject { camera = new Camera { enabled = true } };
        GameObject second = new GameObject();
        second.SetActive(false);
        MouseOrbit orbit = new MouseOrbit { ga = first, ga2 = second };
        orbit.gameObject = new GameObject { camera = new Camera { enabled = false } };

        IEnumerator start = orbit.Start();
        Assert.True(start.MoveNext());
        Assert.Equal(10f, Assert.IsType<WaitForSeconds>(start.Current).seconds);
        Assert.True(first.camera.enabled);
        Assert.False(second.activeSelf);
        Assert.False(orbit.gameObject.camera.enabled);

        // Only after resuming are ga's camera off, ga2 active and the orbit's own camera on.
        Assert.False(start.MoveNext());
        Assert.False(first.camera.enabled);
        Assert.True(second.activeSelf);
        Assert.True(orbit.gameObject.camera.enabled);
    }
}

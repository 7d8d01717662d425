using UnityEngine;
using Xunit;

public class PlayerPrefsXTests : EngineTest
{
    [Fact]
    public void ArraysAndVectorAreKeptAndReadBack()
    {
        Assert.True(PlayerPrefsX.SetIntArray("ints", new[] { 1, 0, 3 }));
        Assert.True(PlayerPrefsX.SetFloatArray("floats", new[] { 1.5f, -2f }));
        Assert.True(PlayerPrefsX.SetStringArray("strings", new[] { "a", "b c" }));
        Assert.True(PlayerPrefsX.SetVector3("v", new Vector3(1, 2, 3)));

        Assert.Equal("1|0|3", PlayerPrefs.GetString("ints"));
        Assert.Equal(new[] { 1, 0, 3 }, PlayerPrefsX.GetIntArray("ints"));
        Assert.Equal(new[] { 1.5f, -2f }, PlayerPrefsX.GetFloatArray("floats"));
        Assert.Equal(new[] { "a", "b c" }, PlayerPrefsX.GetStringArray("strings"));
        Vector3 v = PlayerPrefsX.GetVector3("v");
        Assert.Equal((1f, 2f, 3f), (v.x, v.y, v.z));
    }

    [Fact]
    public void EmptyArraysAreRefusedAndNothingIsWritten()
    {
        Assert.False(PlayerPrefsX.SetIntArray("ints", new int[0]));
        Assert.False(PlayerPrefsX.SetFloatArray("floats", new float[0]));
        Assert.False(PlayerPrefsX.SetStringArray("strings", new string[0]));
        Assert.False(PlayerPrefs.HasKey("ints") || PlayerPrefs.HasKey("floats") || PlayerPrefs.HasKey("strings"));
    }

    [Fact]
    public void MissingKeysGiveTheDefaults()
    {
        Assert.Empty(PlayerPrefsX.GetIntArray("none"));
        Assert.Empty(PlayerPrefsX.GetStringArray("none"));
        Assert.Equal(new[] { 7, 7, 7 }, PlayerPrefsX.GetIntArray("none", 7, 3));
        Assert.Equal(new[] { 0.5f, 0.5f }, PlayerPrefsX.GetFloatArray("none", 0.5f, 2));
        Assert.Equal(new[] { "x", "x" }, PlayerPrefsX.GetStringArray("none", "x", 2));
        Vector3 v = PlayerPrefsX.GetVector3("none");
        Assert.Equal((0f, 0f, 0f), (v.x, v.y, v.z));

        // A stored key wins over the defaults; fewer than three floats is no vector.
        PlayerPrefsX.SetIntArray("some", new[] { 4 });
        Assert.Equal(new[] { 4 }, PlayerPrefsX.GetIntArray("some", 7, 3));
        PlayerPrefsX.SetFloatArray("short", new[] { 1f, 2f });
        Assert.Equal(0f, PlayerPrefsX.GetVector3("short").x);
    }
}

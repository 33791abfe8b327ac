/*
 * Checks two resource managers against a temporary folder. The Resources-backed manager caches
 * loads by folder prefix and name, and can unload one asset or all of them. The bundle-backed
 * manager loads a named asset or the main one from a file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Zendenor;

public class ResourcesManagerTests : EngineTest
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The game's folder is saved here so Dispose can restore it after the test has pointed
    /// Resources at the temporary one.
    /// </summary>
    private readonly string gameFolder = Resources.Folder;

    public ResourcesManagerTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "ui"));
        File.WriteAllText(Path.Combine(folder, "ui", "title.txt"), "Welcome");
        // A bundle with two text entries. The first entry, knight, is the main asset.
        File.WriteAllText(Path.Combine(folder, "heroes.bundle"), "knight: Sir Knight\narcher: Robin\n");
        Resources.Folder = folder;
    }

    public override void Dispose()
    {
        // The game's folder is restored before the temporary folder is deleted and the base
        // cleanup runs.
        Resources.Folder = gameFolder;
        Directory.Delete(folder, true);
        base.Dispose();
    }

    [Fact]
    public void UnityResourcesManagerLoadsThroughResourcesWithACache()
    {
        var manager = new UnityResourcesManager();
        var asset = (TextAsset)manager.Load("ui/", "title");
        Assert.Equal("Welcome", asset.text);
        // A second load returns the cached instance.
        Assert.Same(asset, manager.Load("ui/", "title"));
        Assert.Null(manager.Load("ui/", "missing"));
    }

    [Fact]
    public void UnityResourcesManagerUnloadsOneOrAllAndLoadsThemAfresh()
    {
        var manager = new UnityResourcesManager();
        var first = manager.Load("ui/", "title");
        manager.Unload(first);
        // Unload destroys the asset, so Unity's overloaded equality makes the old reference
        // compare equal to null.
        Assert.True(first == null);
        var second = manager.Load("ui/", "title");
        Assert.True(second != null);

        manager.UnloadAll();
        Assert.True(second == null);
        var third = manager.Load("ui/", "title");
        Assert.True(third != null);
        // After UnloadAll, a load builds a new asset instead of returning the old one.
        Assert.NotSame(second, third);

        var elf = new TextAsset("Elf");
        // An asset added to the engine by hand is also found through the same prefix-and-name
        // lookup.
        Engine.AddResource("cards/elf", elf);
        Assert.Same(elf, manager.Load("cards/", "elf"));
        manager.UnloadAll();
        Assert.True(manager.Load("cards/", "elf") != null);
    }

    [Fact]
    public void AssetBundleResourcesManagerLoadsNamedOrMainAssetCached()
    {
        var manager = new AssetBundleResourcesManager();
        var path = Path.Combine(folder, "heroes.bundle");
        // An empty name returns the bundle's main asset, the first entry.
        var main = (TextAsset)manager.Load(path, "");
        Assert.Equal("knight", main.name);
        var archer = (TextAsset)manager.Load(path, "archer");
        Assert.Equal("Robin", archer.text);
        Assert.Same(archer, manager.Load(path, "archer"));
        Assert.Null(manager.Load(path, "wizard"));
        // An unknown name and a missing file both give null rather than an error.
        Assert.Null(manager.Load(Path.Combine(folder, "missing.bundle"), "knight"));

        manager.Unload(archer);
        Assert.NotSame(archer, manager.Load(path, "archer"));
        manager.UnloadAll();
        Assert.NotSame(main, manager.Load(path, ""));
    }
}

/*
 * Checks the prefab pool and the prefab instancier. The pool preloads, spawns, recycles and
 * destroys copies, grows up to a limit, and tells each copy when it is spawned or recycled. The
 * instancier makes one child copy of each prefab, and with dontDestroyOnLoad set these copies
 * survive a scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using RagnaCycle;
using Zendenor;
using Zenject;

public class PrefabsPoolTests : EngineTest
{
    /// <summary>
    /// A component that records the spawn and recycle notices it gets, so the tests can check their
    /// order.
    /// </summary>
    public class Minion : MonoBehaviour
    {
        public List<string> messages = new List<string>();
        private void OnSpawned() => messages.Add("spawned");
        private void OnRecycled() => messages.Add("recycled");
    }

    /// <summary>
    /// A prefab with a child, so the tests can check that a copy includes its children.
    /// </summary>
    private static GameObject Prefab()
    {
        var prefab = new GameObject("Minion");
        prefab.AddComponent<Minion>();
        new GameObject("Sword").transform.SetParent(prefab.transform);
        return prefab;
    }

    [Fact]
    public void PoolPreloadsSpawnsAndRecyclesCopies()
    {
        var prefab = Prefab();
        var pool = new PrefabsPool<GameObject>(new GameObjectInstancier(new DiContainer(), prefab), 2, false);
        Assert.Empty(pool.SpawnedInstances);

        var minion = pool.Spawn(new Vector3(1, 2, 3), Quaternion.Euler(0, 90, 0));
        Assert.NotSame(prefab, minion);
        Assert.NotNull(minion.transform.Find("Sword"));
        Assert.True(minion.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), minion.transform.position);
        Assert.Equal(new[] { "spawned" }, minion.GetComponent<Minion>().messages);
        Assert.Contains(minion, pool.SpawnedInstances);

        // Recycling deactivates the copy and moves it to the recycled list. A second recycle, or
        // recycling the prefab itself, returns false.
        Assert.True(pool.Recycle(minion));
        Assert.False(minion.activeSelf);
        Assert.Equal(new[] { "spawned", "recycled" }, minion.GetComponent<Minion>().messages);
        Assert.Contains(minion, pool.RecycledInstances);
        Assert.False(pool.Recycle(minion));
        Assert.False(pool.Recycle(prefab));
    }

    [Fact]
    public void PoolGrowsWhenEmptyAndStopsAtItsLimit()
    {
        // No preload and a limit of 2, so every spawn has to grow the pool.
        var pool = new PrefabsPool<GameObject>(new GameObjectInstancier(new DiContainer(), Prefab()), 0, false) { LimitAmount = 2 };
        var reached = 0;
        pool.LimitReached += (s, e) => reached++;

        var first = pool.Spawn();
        Assert.Equal(0, reached);
        var second = pool.Spawn();
        // LimitReached fires on the spawn that reaches the limit, not on the one after it, which
        // returns null.
        Assert.Equal(1, reached);
        Assert.NotSame(first, second);
        Assert.Null(pool.Spawn());
    }

    [Fact]
    public void RecycleAllSkipsDestroyedInstancesAndDestroyAllDestroysEveryInstance()
    {
        var pool = new PrefabsPool<GameObject>(new GameObjectInstancier(new DiContainer(), Prefab()), 1, false);
        // The pool grows past its preload of 1 to hand out three copies.
        GameObject a = pool.Spawn(), b = pool.Spawn(), c = pool.Spawn();
        Object.Destroy(b);
        // Object.Destroy takes effect at the end of a frame, so one step makes b count as
        // destroyed.
        Engine.Step(0.1f);

        pool.RecycleAll();
        Assert.Empty(pool.SpawnedInstances);
        // The destroyed copy is skipped, leaving only a and c recycled.
        Assert.Equal(2, pool.RecycledInstances.Count);
        Assert.False(a.activeSelf || c.activeSelf);

        pool.Spawn();
        pool.DestroyAll();
        Engine.Step(0.1f);
        // DestroyAll also destroys the recycled copies and empties that list.
        Assert.True(a == null && c == null);
        Assert.Empty(pool.RecycledInstances);
    }

    [Fact]
    public void PrefabInstancierMakesOneChildCopyOfEachPrefab()
    {
        GameObject sword = new GameObject("Sword"), shield = new GameObject("Shield");
        // Make sets the fields before Awake, so the children already exist when it returns.
        var instancier = Make<PrefabInstancier>("Armory",
            ("prefabsToInstanciate", new[] { sword, shield }), ("active", false), ("dontDestroyOnLoad", true));

        var second = instancier.GetInstance(1);
        // A child is named after its prefab, followed by PrefabInstance_ and its index.
        Assert.Equal("ShieldPrefabInstance_1", second.name);
        Assert.Same(instancier.transform, second.transform.parent);
        Assert.Equal(Vector3.zero, second.transform.localPosition);
        Assert.False(second.activeSelf);
        Assert.Equal(2, instancier.transform.childCount);
        Assert.Contains(instancier.GetRandomInstance(), new[] { instancier.GetInstance(0), second });
        // Index 2 is past the two prefabs and throws.
        Assert.Throws<System.Exception>(() => instancier.GetInstance(2));

        // Registers an empty scene to load. The instancier's children survive the load, while the
        // sword prefab, a plain scene object, is destroyed.
        SceneManager.Builders["Next"] = () => { };
        SceneManager.LoadScene("Next");
        Engine.Step(0.1f);
        Assert.True(second != null);
        Assert.True(sword == null);
    }
}

/*
 * Checks small standalone behaviours built on fresh GameObjects: camera shake, child shaking,
 * boomerang swings, animation replay, the coroutine helper singleton and objects kept across scene
 * loads. Make creates a component with the listed named fields set. Engine.Step and Engine.Run
 * advance time; the second argument to Run is the step size. Scene changes go through
 * SceneManager.Builders and LoadScene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BehavioursTests : EngineTest
{
    [Fact]
    public void CameraShakeMovesTheCanvasAroundItsPlaceThenRestoresIt()
    {
        var go = new GameObject("HUD");
        go.AddComponent<Canvas>();
        go.transform.localPosition = new Vector3(5, 0, 0);
        // No camera transform is given, so the shake is expected to move this canvas object
        // itself.
        var shake = go.AddComponent<CameraShake>();

        // A 0.5 s shake of strength 0.3. Ten 0.04 s steps (0.4 s) must stay within 0.3 of (5, 0,
        // 0) and reach more than five distinct positions. After 0.2 s more (0.6 s in all) the
        // exact start position is back.
        shake.StartShake(0.5f, 0.3f);
        var positions = new HashSet<Vector3>();
        for (int i = 0; i < 10; i++)
        {
            Engine.Step(0.04f);
            Assert.InRange(Vector3.Distance(go.transform.localPosition, new Vector3(5, 0, 0)), 0, 0.3f);
            positions.Add(go.transform.localPosition);
        }
        Assert.True(positions.Count > 5);
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(5, 0, 0), go.transform.localPosition);
    }

    [Fact]
    public void CameraShakeStopsWhenTheGameIsPaused()
    {
        var cam = new GameObject("Camera").transform;
        var shake = Make<CameraShake>("Shaker", ("camTransform", cam));
        shake.StartShake();
        Engine.Step(0.1f);
        // With the time scale at 0, the next step ends the shake and returns the camera to its
        // zero start.
        Time.timeScale = 0;
        Engine.Step(0.1f);
        Assert.Equal(Vector3.zero, cam.localPosition);
    }

    [Fact]
    public void ShakeChildGOShakesEachFlaggedAxisByItsOwnAmountEveryInterval()
    {
        var child = new GameObject("Flag").transform;
        // The interval is 0.5 s. x may reach 10 and z may reach 40, each with its own random
        // value, while the unflagged y stays at 0.
        Make<ShakeChildGO>("Pole", ("shakeChild", new List<Transform> { child }), ("shakeInterval", 0.5f),
            ("doXShake", true), ("xShake", 10f), ("doZShake", true), ("zShake", 40f));

        Engine.Step(0.1f);
        var first = child.eulerAngles;
        Assert.InRange(first.x, 0.01f, 10);
        Assert.Equal(0, first.y, 3);
        Assert.InRange(first.z, 0.01f, 40);
        Assert.NotEqual(first.x, first.z, 3);

        // At 0.4 s the angles are still the first ones; by 0.7 s the next interval has drawn new
        // ones.
        Engine.Run(0.3f);
        Assert.Equal(first, child.eulerAngles);
        Engine.Run(0.3f);
        Assert.NotEqual(first, child.eulerAngles);
    }

    [Fact]
    public void BoomerangSwingsPausesAfterItsCountAndResumes()
    {
        var blade = new GameObject("Blade").transform;
        var boomerang = Make<BoomerangEffect>("Boomerang", ("activateOnStart", true), ("goToAnimate", blade),
            ("animationAmountBeforePause", 2), ("pauseTime", 2f), ("timeAnimation", 1f),
            ("startRotation", new Vector3(0, 0, 30)), ("endRotation", new Vector3(0, 0, 330)));

        // Half a second into the first 1 s swing the blade is at 22.5 degrees. At 2 s it is back
        // at 0, modulo 360.
        Engine.Run(0.5f, 0.1f);
        Assert.Equal(22.5, blade.eulerAngles.z, 1);
        Engine.Run(1.5f, 0.1f);
        Assert.Equal(0, Mathf.DeltaAngle(0, blade.eulerAngles.z), 1);
        Engine.Run(0.5f, 0.1f);
        Assert.Equal(22.5, blade.eulerAngles.z, 1);

        // Second swing ends: back to the start, paused for two seconds, then swinging again.
        Engine.Run(1.6f, 0.1f);
        Assert.Equal(0, Mathf.DeltaAngle(0, blade.eulerAngles.z), 1);
        // After the second swing, the pause holds the blade at 0 through 5.9 s, and by 6.5 s it is
        // between 5 and 30 degrees again.
        Engine.Run(1.8f, 0.1f);
        Assert.Equal(0, Mathf.DeltaAngle(0, blade.eulerAngles.z), 1);
        Engine.Run(0.6f, 0.1f);
        Assert.InRange(blade.eulerAngles.z, 5, 30);

        blade.eulerAngles = new Vector3(0, 0, 10);
        // Desactivate resets the rotation to zero even from a hand-set 10 degrees, and no further
        // movement follows.
        boomerang.Desactivate();
        Assert.Equal(Vector3.zero, blade.eulerAngles);
        Engine.Run(1, 0.1f);
        Assert.Equal(Vector3.zero, blade.eulerAngles);
    }

    [Fact]
    public void BoomerangInitialisedByHandWaitsForActivate()
    {
        var blade = new GameObject("Blade").transform;
        var boomerang = Make<BoomerangEffect>("Boomerang", ("goToAnimate", blade), ("timeAnimation", 1f),
            ("startRotation", new Vector3(0, 0, 30)));
        // Init without activateOnStart leaves the blade still until Activate. The first half
        // second after Activate then reaches the same 22.5 degrees.
        boomerang.Init();
        Engine.Run(0.5f, 0.1f);
        Assert.Equal(0, blade.eulerAngles.z, 3);
        boomerang.Activate();
        Engine.Run(0.5f, 0.1f);
        Assert.Equal(22.5, blade.eulerAngles.z, 1);
    }

    [Fact]
    public void TriggerAnimationReplaysLandingEveryFrame()
    {
        var go = new GameObject("Rocket");
        var animator = go.AddComponent<Animator>();
        go.AddComponent<TriggerAnimation>();
        // The Landing state is restarted every frame, so after a full second its normalized time
        // is still 0.
        Engine.Run(1);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Landing"));
        Assert.Equal(0, animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
    }

    [Fact]
    public void CoroutineHelperKeepsItsFirstInstanceAcrossScenes()
    {
        var first = new GameObject("Helper").AddComponent<CoroutineHelper>();
        var second = new GameObject("Other").AddComponent<CoroutineHelper>();
        // After one frame the first helper is the instance. The second one's component compares
        // equal to null through Unity's destroyed-object equality, while its GameObject still
        // exists.
        Engine.Step(0.1f);
        Assert.Same(first, CoroutineHelper.Instance);
        Assert.True(second == null);
        Assert.True(second.gameObject != null);

        // Loading an empty Next scene keeps the first helper and removes the second one's object
        // with the old scene.
        SceneManager.Builders["Next"] = () => { };
        SceneManager.LoadScene("Next");
        Engine.Step(0.1f);
        Assert.True(first != null);
        Assert.True(second.gameObject == null);
    }

    [Fact]
    public void DontdestroyKeepsItsObjectWhenAnotherSceneLoads()
    {
        var kept = new GameObject("Music");
        kept.AddComponent<RagnaCycle.Dontdestroy>();
        var dropped = new GameObject("Level");
        // The Next builder creates Built. After the load, only the Dontdestroy object survives
        // from the old scene.
        SceneManager.Builders["Next"] = () => new GameObject("Built");
        SceneManager.LoadScene("Next");
        Engine.Step(0.1f);
        Assert.True(kept != null);
        Assert.True(dropped == null);
        Assert.NotNull(GameObject.Find("Built"));
        Assert.Equal("Next", SceneManager.GetActiveScene().name);
    }
}

/*
 * Runs the Game scene and checks battle behaviour from the host's "[audio]" output lines or by
 * driving components directly. The behaviour covered is attack, hurt, death and voice sounds with
 * distance-based volumes, emitter timing, damage bounds and a skill cooldown. Engine.Step and
 * Engine.Run advance time. VisualEffectTests builds one particle effect by hand instead of loading
 * the scene and checks its play, scale, parenting and stop rules.
 */
using System.Linq;
using RagnaCycle;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Game scene: the camera at depth -8; the knight (z 4) hits the guard (z 12, 30 health) for 10 every second
/// from the start; the guard hits back for 4 from 0.5 s; the archer (z 2) shoots arrows at the guard every 2 s.
/// The sounds fade out over 40 units.
/// </summary>
public class BattleTests : EngineTest
{
    public BattleTests()
    {
        // Scene builders and the project context must exist before LoadScene, which only takes
        // effect at the next frame.
        Scenes.Register();
        Scenes.CreateProjectContext();
        SceneManager.LoadScene("Game");
    }

    /// <summary>The scene, loaded at the first frame's start, before its units' first moves.</summary>
    private static T Unit<T>(string name) where T : Component
    {
        // A zero-length step lets the pending load happen without advancing the battle clock, so
        // the units are found before they act.
        if (SceneManager.GetActiveScene().name != "Game") Engine.Step(0);
        return Find<T>(name);
    }

    /// <summary>
    /// Only trimmed lines that start with "[audio]" are kept, in output order.
    /// </summary>
    private static string[] Lines(string output) => output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("[audio]")).ToArray();

    [Fact]
    public void TwoUnitsFightWithTheirSoundsInOrderAtTheirDistanceUntilOneDies()
    {
        var lines = Lines(Output("wait 3.2"));
        // Volumes follow 1 minus distance/40 from the camera at -8. The knight at z 4 is 12 away,
        // giving 0.7; the guard at z 12 gives 0.5; the archer at z 2 gives 0.75. Voice lines play
        // at 1 whatever the distance.
        Assert.Equal(new[]
        {
            "[audio] Sounds plays KnightAttack at volume 0.7", "[audio] Voice plays KnightShout at volume 1", "[audio] Sounds plays GuardHurt at volume 0.5",
            "[audio] Sounds plays ArcherAttack at volume 0.75", "[audio] Voice plays ArcherShout at volume 1",
            "[audio] Sounds plays GuardAttack at volume 0.5", "[audio] Voice plays GuardShout at volume 1", "[audio] Sounds plays KnightHurt at volume 0.7"
        }, lines.Take(8));
        Assert.Contains("[audio] Sounds plays ArrowHit at volume 0.5", lines);
        // The death sound must be directly followed by the last words at 0.8, must come after
        // every hurt sound, and must occur once.
        var death = System.Array.FindIndex(lines, l => l.Contains("GuardDeath"));
        Assert.Equal("[audio] Voice plays GuardLastWords at volume 0.8", lines[death + 1]);
        Assert.True(System.Array.FindLastIndex(lines, l => l.Contains("GuardHurt")) < death);
        Assert.Single(lines, l => l.Contains("GuardDeath"));
        Assert.Null(GameObject.Find("Guard"));
        // Two more seconds after the guard is gone produce no knight or guard sound.
        Assert.DoesNotContain(Lines(Output("wait 2")), l => l.Contains("Knight") || l.Contains("Guard"));
    }

    [Fact]
    public void OnlyALossSoundsAsDamageAnEmptyEffectStillSpeaksAndWithoutTheBattleCameraSoundsArePlain()
    {
        var knight = Unit<OffensiveComponent>("Knight");
        var guard = Find<DefensiveComponent>("Guard");
        // The archer and its projectile are removed so that the knight is the only source of
        // damage.
        Object.DestroyImmediate(GameObject.Find("Archer"));
        Object.DestroyImmediate(Object.FindObjectOfType<ProjectileComponent>().gameObject);
        // The guard must not play a hurt sound for this amount. It ends at 25, which is the
        // baseline for the invincibility check.
        knight.SetAmount(0, -5);
        Assert.DoesNotContain("GuardHurt", Output("wait 1.1"));
        Assert.Equal(25, guard.Amount);
        // While invincible, a 10-point hit changes nothing and also sounds no hurt.
        guard.Invincibility = true;
        knight.SetAmount(0, 10);
        Assert.DoesNotContain("GuardHurt", Output("wait 1.1"));
        Assert.Equal(25, guard.Amount);

        // An empty attack clip skips the attack sound, but the knight still shouts.
        Find<BattleSoundsComponent>("Knight").attackSFX = string.Empty;
        var lines = Lines(Output("wait 1"));
        Assert.DoesNotContain(lines, l => l.Contains("KnightAttack"));
        Assert.Contains("[audio] Voice plays KnightShout at volume 1", lines);

        // Without the Battle object and the guard's camera controller, sounds play at full volume
        // 1 with no distance fall-off.
        Object.Destroy(GameObject.Find("Battle"));
        Find<BattleSoundsComponent>("Guard").SetField("cameraController", null);
        Assert.Contains("[audio] Sounds plays GuardAttack at volume 1", Output("wait 1"));
    }

    [Fact]
    public void SoundsOfAProjectileWithNoOffensivePartStartWithoutError()
    {
        Unit<SkillComponent>("Hero");
        var stone = new GameObject("Stone");
        // The projectile is disabled and has no offensive part. The sounds component added after
        // it must start without any exception in the output.
        stone.AddComponent<ProjectileComponent>().enabled = false;
        stone.AddComponent<BattleSoundsComponent>();
        Assert.DoesNotContain("Exception", Output("wait 0.1"));
    }

    [Fact]
    public void AnEmitterWaitsItsDelayThenEmitsEveryRate()
    {
        // The guard is made invincible so that the knight cannot end its emitter. With a 0.5 s
        // delay and a 1 s rate, 0.45 s gives no emission, 0.55 s gives one and 1.55 s gives two.
        // After Stop, two more seconds add none.
        var guard = Unit<OffensiveComponent>("Guard");
        Find<DefensiveComponent>("Guard").Invincibility = true;
        var emissions = 0;
        guard.OnEmission += (s, e) => emissions++;
        Engine.Run(0.45f);
        Assert.Equal(0, emissions);
        Engine.Run(0.1f);
        Assert.Equal(1, emissions);
        Engine.Run(1);
        Assert.Equal(2, emissions);
        guard.Stop();
        Engine.Run(2);
        Assert.Equal(2, emissions);
    }

    [Fact]
    public void AReceiverStaysWithinItsBoundsAndDiesOnceAtItsMinimum()
    {
        var knight = Unit<OffensiveComponent>("Knight");
        var guard = Find<DefensiveComponent>("Guard");
        var destroyed = 0;
        guard.OnDestroyed += (s, e) => destroyed++;
        // A negative amount of -50 must not lift the guard above its 30 maximum.
        knight.SetAmount(0, -50);
        guard.Receive(knight);
        Assert.Equal(30, guard.Amount);
        knight.SetAmount(0, 12);
        // A multiplier of 2 doubles the 12-point hit: 30 - 24 = 6.
        guard.Receive(knight, 2);
        Assert.Equal(6, guard.Amount);
        // The first of these hits would leave -6, but the amount stops at 0, and the later hit at
        // the minimum does not fire OnDestroyed again.
        guard.Receive(knight);
        guard.Receive(knight);
        Assert.Equal(0, guard.Amount);
        Assert.Equal(1, destroyed);
    }

    [Fact]
    public void ASkillIsRefusedUntilItsCooldownHasRun()
    {
        var hero = Unit<SkillComponent>("Hero");
        // The first Apply, sent as a host message, plays the skill sound at 0.65. After it, Apply
        // returns false for 4.9 s and true once 5.1 s have passed.
        Assert.Contains("plays HeroSkill at volume 0.65", Output("send Hero Apply"));
        Assert.False(hero.Apply());
        Engine.Run(4.9f);
        Assert.False(hero.Apply());
        Engine.Run(0.2f);
        Assert.True(hero.Apply());
    }
}

public class VisualEffectTests : EngineTest
{
    /// <summary>
    /// Each test gets a fresh effect on an object named HitEffect with a ParticleScaler whose
    /// prefabSize is 2. stops counts OnStop notices.
    /// </summary>
    private readonly ParticleVisualEffect effect;
    private readonly ParticleSystem particles;
    private int stops;

    public VisualEffectTests()
    {
        var go = new GameObject("HitEffect");
        // The object stays inactive while its parts are added, so they are all in place when it is
        // activated.
        go.SetActive(false);
        particles = go.AddComponent<ParticleSystem>();
        go.AddComponent<ParticleScaler>().SetField("prefabSize", 2f);
        effect = go.AddComponent<ParticleVisualEffect>();
        go.SetActive(true);
        effect.OnStop += (s, e) => stops++;
    }

    [Fact]
    public void AnEffectStartsHiddenPlaysDetachedAndTellsItsStopAfterItsDelay()
    {
        // The effect is expected to have hidden its own object after activation.
        Assert.False(effect.gameObject.activeSelf);
        var owner = new GameObject("Owner").transform;
        effect.transform.SetParent(owner);
        // Play detaches the effect from its parent, shows it and starts the particles. The stop
        // notice comes after 0.05 s but by 0.11 s.
        effect.Play();
        Assert.Null(effect.transform.parent);
        Assert.True(effect.gameObject.activeSelf && particles.isPlaying);
        Engine.Step(0.05f);
        Assert.Equal(0, stops);
        Engine.Step(0.06f);
        Assert.Equal(1, stops);
    }

    [Fact]
    public void AnEffectPlaysAtAPlaceScaledOrOnAnOwnerKeptOrLeft()
    {
        // With prefabSize 2, a scale of 4 gives shape radius 2, and a later scale of 6 gives
        // radius 3. A scale of 0 leaves the scaling as it was.
        effect.Play(new Vector3(1, 2, 3), 4);
        Assert.Equal(new Vector3(1, 2, 3), effect.transform.position);
        Assert.Equal(2, particles.main.startSizeMultiplier);
        Assert.Equal(2, particles.shape.radius);
        effect.Play(Vector3.zero, 0);
        Assert.Equal(2, particles.main.startSizeMultiplier);

        var owner = new GameObject("Owner").transform;
        owner.position = new Vector3(5, 0, 5);
        // A true keep flag parents the effect to the owner. A false flag leaves it unparented but
        // placed at the owner's position.
        effect.Play(owner, true, 0);
        Assert.Same(owner, effect.transform.parent);
        effect.Play(owner, false, 6);
        Assert.Null(effect.transform.parent);
        Assert.Equal(new Vector3(5, 0, 5), effect.transform.position);
        Assert.Equal(3, particles.shape.radius);
    }

    [Fact]
    public void AnEffectStopsNowAfterATimerOrWithItsOwner()
    {
        effect.Play();
        // Stop(1) lets the particles run for the 1 s timer, then stops them and hides the object.
        effect.Stop(1);
        Engine.Run(0.9f);
        Assert.True(particles.isPlaying);
        Engine.Run(0.2f);
        Assert.False(particles.isPlaying || effect.gameObject.activeSelf);

        var owner = new GameObject("Owner").transform;
        // Deactivating the owner of a kept effect stops its particles and hides it straight away.
        effect.Play(owner, true, 0);
        owner.gameObject.SetActive(false);
        Assert.False(particles.isPlaying);
        Assert.False(effect.gameObject.activeSelf);
    }
}

/*
 * Checks small effect scripts on objects built by hand rather than loaded from a scene: fades,
 * start-up effects, objects that turn towards the player, movers, a trigger pad and a firework
 * show. Each test clears the log and resets the host, builds its objects inside Host.Build, then
 * advances time with Host.Frame or Host.Run and checks positions, rotations, alphas and active
 * flags at chosen moments.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// Engine state is static and shared, so each test wipes the log and host state before building
    /// anything.
    /// </summary>
    static void Fresh()
    {
        Play.Log.Clear();
        Host.Reset();
    }

    static GameObject Make(string name, Vector3 position = default, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = position;
        return go;
    }

    static GameObject Player(Vector3 position)
    {
        var player = Make("Player", position);
        player.tag = "Player";
        return player;
    }

    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");

    /// <summary>
    /// Compares by the absolute dot product, so q and -q, which are the same rotation, match:
    /// identity against its negation gives |-1| = 1.
    /// </summary>
    static bool Same(Quaternion a, Quaternion b) => System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.9999f;

    [Fact]
    public void FadesClearTheImageTheIceAndTheFeedText()
    {
        Fresh();
        Image image = null;
        Renderer ice = null;
        Text feed = null;
        Host.Build(() =>
        {
            image = Make("Flash").AddComponent<Image>();
            image.gameObject.AddComponent<Fade>();
            ice = Make("Ice").AddComponent<Renderer>();
            ice.sharedMaterial = new Material { color = new Color(0, 0, 1) };
            ice.gameObject.AddComponent<FadeIce>().fadeSpeed = 0.5f;
            feed = Make("Feed").AddComponent<Text>();
            feed.gameObject.AddComponent<FeedTextDestroy>().seconds = 4;
        });
        Host.Run(1);
        Assert.Equal(0, image.canvasRenderer.GetAlpha(), 3);
        // At fadeSpeed 0.5 the ice's alpha is 0.5 after one second and 0 after two; sharedMaterial
        // keeps its blue, so the fade has to work on the renderer's own material.
        Assert.Equal(0.5f, ice.material.color.a, 2);
        Host.Run(1);
        Assert.Equal(0, ice.material.color.a, 3);
        Assert.Equal(new Color(0, 0, 1), ice.sharedMaterial.color);
        Assert.Equal(0, ice.material.color.r);

        Host.Run(1);
        // With seconds = 4 the feed text is still opaque at 3 s, about half faded at 3.5 s and
        // destroyed by 4.1 s; a destroyed object compares equal to null.
        Assert.Equal(1, feed.canvasRenderer.GetAlpha());
        Host.Run(0.5f);
        Assert.Equal(0.5f, feed.canvasRenderer.GetAlpha(), 1);
        Assert.False(feed == null);
        Host.Run(0.6f);
        Assert.True(feed == null);
        Play.NoErrors();
    }

    [Fact]
    public void StartEffectsFlyPushAndTimeTheFrames()
    {
        Fresh();
        Animator flyer = null;
        Rigidbody body = null;
        Text fps = null;
        Host.Build(() =>
        {
            flyer = Make("Charizard").AddComponent<Animator>();
            flyer.gameObject.AddComponent<JustFly>();
            body = Make("Crate", new Vector3(3, 0, 0)).AddComponent<Rigidbody>();
            body.gameObject.AddComponent<ExplodeForce>();
            Make("Rock").AddComponent<ExplodeForce>();
            fps = Make("FPS").AddComponent<Text>();
            fps.gameObject.AddComponent<FPS>().t = fps;
        });
        Host.Frame();
        Assert.True(flyer.GetBool("Fly"));
        Assert.Equal(new Vector3(0, 10, 0), body.velocity);
        Assert.Equal(500f, float.Parse(fps.text, CultureInfo.CurrentCulture), 1);
        Host.Run(5);
        Assert.Equal(50f, float.Parse(fps.text, CultureInfo.CurrentCulture), 1);
        Play.NoErrors();
    }

    [Fact]
    public void LookersTurnTowardsThePlayer()
    {
        Fresh();
        GameObject player = null, look = null, bulb = null, watcher = null;
        Host.Build(() =>
        {
            player = Player(new Vector3(5, 3, 0));
            look = Make("Look", new Vector3(0, 1, 0));
            look.AddComponent<Look>();
            bulb = Make("Bulb");
            bulb.AddComponent<LookBulb>();
            watcher = Make("Watcher", new Vector3(5, 0, -4));
            watcher.AddComponent<LookPlayer>();
        });
        Host.Frame();
        // Look at (0, 1, 0) aims at the player at (5, 3, 0): the direction (5, 2, 0) without its
        // height is (5, 0, 0), so it faces right and stays at y = 1.
        Near(Vector3.right, look.transform.forward);
        Assert.Equal(1, look.transform.position.y);
        Assert.True(Same(Quaternion.Euler(-90, 90, 0), bulb.transform.rotation));
        Host.Run(0.9f);
        // The watcher at (5, 0, -4) keeps facing forward at 0.9 s and by 1.1 s faces the player
        // along (0, 3, 4) / 5 = (0, 0.6, 0.8).
        Assert.Equal(Vector3.forward, watcher.transform.forward);
        Host.Run(0.2f);
        Near(new Vector3(0, 0.6f, 0.8f), watcher.transform.forward);
        player.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Near(Vector3.forward, look.transform.forward);
        Assert.True(Same(Quaternion.Euler(-90, 0, 0), bulb.transform.rotation));
        Near(new Vector3(0, 0.6f, 0.8f), watcher.transform.forward);
        Play.NoErrors();
    }

    [Fact]
    public void MoversGoTheirOwnWayTurnInStepsAndTransport()
    {
        Fresh();
        var movers = new GameObject[4];
        GyaradosMove gyarados = null;
        GameObject player = null;
        Host.Build(() =>
        {
            foreach (Fwd.Aziz way in new[] { Fwd.Aziz.forward, Fwd.Aziz.back, Fwd.Aziz.right, Fwd.Aziz.left })
            {
                // movers is indexed by each enum value, so the four values must lie in 0 to 3; all
                // four face +x, and after one second at speed 2 each has moved two units along its
                // own forward, back, right or left.
                var mover = movers[(int)way] = Make(way.ToString());
                mover.transform.rotation = Quaternion.Euler(0, 90, 0);
                var fwd = mover.AddComponent<Fwd>();
                fwd.Z = way;
                fwd.speed = 2;
            }
            gyarados = Make("Gyarados").AddComponent<GyaradosMove>();
            player = Player(new Vector3(0, 0, -20));
            player.AddComponent<BoxCollider>();
            var pad = Make("Pad", new Vector3(0, 0, 20));
            pad.AddComponent<BoxCollider>().isTrigger = true;
            pad.AddComponent<InstantTransport>().spot = new Vector3(7, 1, 7);
        });
        Host.Run(1);
        Near(new Vector3(2, 0, 0), movers[(int)Fwd.Aziz.forward].transform.position);
        Near(new Vector3(-2, 0, 0), movers[(int)Fwd.Aziz.back].transform.position);
        Near(new Vector3(0, 0, -2), movers[(int)Fwd.Aziz.right].transform.position);
        Near(new Vector3(0, 0, 2), movers[(int)Fwd.Aziz.left].transform.position);

        // Counted from the build: b is false and the heading unchanged at 2.9 s, b is true with a
        // new heading at 3.1 s, false at 5.1 s, the heading holds until 7.9 s and b is true again
        // at 8.1 s.
        Host.Run(1.9f);
        Assert.False(gyarados.b);
        Assert.Equal(Vector3.forward, gyarados.transform.forward);
        Host.Run(0.2f);
        Assert.True(gyarados.b);
        Assert.NotEqual(Vector3.forward, gyarados.transform.forward);
        Host.Run(2);
        Assert.False(gyarados.b);
        var heading = gyarados.transform.forward;
        Host.Run(2.8f);
        Assert.Equal(heading, gyarados.transform.forward);
        Host.Run(0.2f);
        Assert.True(gyarados.b);

        // The player starts far from the pad; one frame after being moved onto the trigger, it
        // must stand at the pad's spot.
        player.transform.position = new Vector3(0, 0, 20);
        Host.Frame();
        Assert.Equal(new Vector3(7, 1, 7), player.transform.position);
        Play.NoErrors();
    }

    [Fact]
    public void FireworksLightThreeDistinctInTurnThenGoOutInTheSameOrderAndAgain()
    {
        Fresh();
        GameObject show = null;
        Host.Build(() =>
        {
            show = Make("Fireworks");
            for (int i = 0; i < 5; i++) Make(i.ToString(), default, show.transform);
            show.AddComponent<FireworkAssembly>();
        });
        // Names the active children in child order, which for children made as 0 to 4 is also name
        // order, so the sorted expectation below matches.
        string[] Lit() => show.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
        Host.Frame();
        // Worked timing: one lit after the first frame, a second by 1.5 s and a third by 3 s; they
        // go out in the order they lit at 4.5, 6 and 7.5 s, and a new one lights between 8.9 and 9
        // s.
        var first = Lit().Single();
        Host.Run(1.5f);
        var second = Lit().Except(new[] { first }).Single();
        Host.Run(1.5f);
        var third = Lit().Except(new[] { first, second }).Single();
        Assert.Equal(3, Lit().Length);
        Host.Run(1.5f);
        Assert.Equal(new[] { second, third }.OrderBy(n => n), Lit());
        Host.Run(1.5f);
        Assert.Equal(new[] { third }, Lit());
        Host.Run(1.5f);
        Assert.Empty(Lit());
        Host.Run(1.4f);
        Assert.Empty(Lit());
        Host.Run(0.1f);
        Assert.Single(Lit());
        Play.NoErrors();
    }
}

/*
 * Scenes and prefabs are built in code, frames are stepped, and clicks and trigger contacts are
 * fed in before state is checked. The first test drives JButton taps in a registered GamePlay
 * scene. The second copies a ragdoll prefab onto a posed body. The third checks screen-based
 * sizing, sorting, ignored colliders, timed trigger enabling and sound playback in one loaded
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HelperTests : GameTest
{
    static JButton JButtonAt(string name, Vector3 at, string method, Camera cam)
    {
        JButton button = Button(name, at).AddComponent<JButton>();
        button.MethodToCall = method;
        button.cam = cam;
        return button;
    }

    [Fact]
    public void JButtonTapsSendTheirMessageAndRetryHomeRestoreTimeAndSound()
    {
        SoundManager sound = null;
        Engine.AddScene("GamePlay", () =>
        {
            Camera cam = MainCamera();
            Make<ButtonEventCaller>("ButtonEventCaller");
            JButtonAt("Retry", new Vector3(-3, 0, 0), "RetryLevel", cam);
            JButtonAt("Home", new Vector3(3, 0, 0), "Home", cam);
            sound = Make<SoundManager>("SoundManager");
            sound.soundRen = Make<SpriteRenderer>("soundIcon");
            sound.musicREn = Make<SpriteRenderer>("musicIcon");
            JButtonAt("SoundBtn", new Vector3(0, -3, 0), "SwitchSound", cam).messageToOther = sound.gameObject;
        });
        // Starting from ON lets the tap below be checked by its flip to OFF.
        PlayerPrefs.SetString("Sound", "ON");
        SceneManager.LoadScene("GamePlay");
        // Run(0.1f) steps six frames of 1/60 s, enough for the queued scene load and the Start
        // calls that follow it before any input arrives.
        Engine.Run(0.1f);

        // Click queues mouse down for the next frame and mouse up for the one after. The first
        // Frame therefore shows the pressed state (scale 1.25, with Sound already OFF), and the
        // second shows the release back to scale 1.
        Engine.Click(new Vector2(640, 160));
        Engine.Frame();
        Assert.Equal(1.25f, GameObject.Find("SoundBtn").transform.localScale.x);
        Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
        Engine.Frame();
        Assert.Equal(1f, GameObject.Find("SoundBtn").transform.localScale.x);

        ButtonEventCaller first = Find<ButtonEventCaller>();
        // These values stand for a paused, muted game, and the Retry tap must set both back to 1.
        // A new ButtonEventCaller instance shows that GamePlay was reloaded rather than kept.
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        TapAt(new Vector3(-3, 0, 0));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.NotSame(first, Find<ButtonEventCaller>());
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);

        TapAt(new Vector3(3, 0, 0));
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RagdollCopiesPoseAndVelocityByBoneName()
    {
        GameObject ragdoll = Engine.Prefab("Ragdoll");
        GameObject root = new GameObject("Root");
        root.transform.parent = ragdoll.transform;
        root.AddComponent<Rigidbody>();
        new GameObject("Hand").transform.parent = root.transform;
        GameObject body = new GameObject("Body");
        body.transform.position = new Vector3(5, 1, 0);
        // The body's bone has the same name, Root, as the ragdoll's bone, which is what the copy
        // matches on. It sits at world (5,2,0), which is local (0,1,0) under Body at (5,1,0).
        Rigidbody bodyRoot = Make<Rigidbody>("Root");
        bodyRoot.transform.parent = body.transform;
        bodyRoot.transform.position = new Vector3(5, 2, 0);
        bodyRoot.velocity = new Vector3(0, 3, 0);
        RagdollLoader loader = Make<RagdollLoader>("Loader");
        loader.ragdollToLoad = ragdoll;

        loader.LoadRagdoll(body);
        Transform copy = GameObject.Find("Ragdoll(Clone)").transform;
        Assert.Equal(5f, copy.position.x);
        Assert.Equal(2f, copy.Find("Root").position.y);
        Assert.Equal(3f, copy.Find("Root").GetComponent<Rigidbody>().velocity.y);
        // Hand was parented to the ragdoll's Root while both were at the origin, so its local
        // offset is zero and it follows Root to y 2.
        Assert.Equal(2f, copy.Find("Root").Find("Hand").position.y);
    }

    [Fact]
    public void SizersSortingIgnoredCollidersTriggersAndSoundHandler()
    {
        Screen.SetResolution(1920, 1200, true);
        GUIText text = null;
        GUITexture texture = null;
        Renderer renderer = null;
        Collider sword = null, hand = null, door = null;
        TriggerEnabler trigger = null;
        SoundHandler sounds = null;
        Engine.Load(() =>
        {
            text = Make<SelfTextSizer>("Text").gameObject.AddComponent<GUIText>();
            texture = Art("Texture");
            texture.gameObject.AddComponent<SelfTextureSizer>().theSize = new Vector2(106, 65);
            SortingHandler sorting = Make<SortingHandler>("Label");
            sorting.gameObject.AddComponent<TextMesh>();
            renderer = sorting.gameObject.AddComponent<Renderer>();
            sorting.sortingOrder = 7;
            hand = Make<Collider>("Player");
            hand.tag = "Player";
            sword = Make<Collider>("Sword");
            sword.transform.parent = hand.transform;
            door = Make<Collider>("Door");
            sword.gameObject.AddComponent<ColliderIgnorer>().colliderT = door;
            trigger = door.gameObject.AddComponent<TriggerEnabler>();
            trigger.objectToEnable = new[] { new GameObject("a"), new GameObject("b") };
            foreach (GameObject o in trigger.objectToEnable) o.SetActive(false);
            sounds = Make<SoundHandler>("Sounds");
            sounds.playerDie = sounds.gameObject.AddComponent<AudioSource>();
            sounds.enemyHurt = sounds.gameObject.AddComponent<AudioSource>();
        });
        Engine.Frame();
        Assert.Equal(80, text.fontSize);
        // 97.5 is the 65 of theSize times 1.5, the ratio of the 1200-pixel height set above to the
        // default 800 in Engine.Reset.
        Assert.Equal(97.5f, texture.pixelInset.height);
        Assert.Equal(7, renderer.sortingOrder);

        // Sword has a ColliderIgnorer pointing at the door, so this contact is expected to enable
        // nothing, even after half a second.
        Engine.Touch(sword, door);
        Engine.Run(0.5f);
        Assert.False(trigger.objectToEnable[0].activeSelf);
        Engine.Touch(hand, door);
        // Run(0.15f) steps nine frames (0.15 s) and the later Run(0.1f) six more. The first object
        // is therefore checked active by 0.15 s, and the second only at 0.25 s after the Player
        // contact.
        Engine.Run(0.15f);
        Assert.True(trigger.objectToEnable[0].activeSelf);
        Assert.False(trigger.objectToEnable[1].activeSelf);
        Engine.Run(0.1f);
        Assert.True(trigger.objectToEnable[1].activeSelf);

        sounds.PlayPlayerDieSound();
        Assert.True(sounds.playerDie.isPlaying);
        Assert.False(sounds.enemyHurt.isPlaying);
    }
}

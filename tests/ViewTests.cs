/*
 * Checks what the player sees move: the joystick walk with its camera and sound, the zone icons,
 * the floating text that follows the miner and fades, the Gemspedia scroll arrows and the polish
 * sparkle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Walk, icons and floating text, scroll arrows, polish sparkle.
public class ViewTests
{
    static int anim(string name) { return Play.find<Animator>(name).GetInteger("index"); }

    [Fact]
    public void JoystickWalksTheMinerAndTheCameraFollows()
    {
        Play.start(s => { });
        // One second at joystick x 1 moves the miner about 3 units at speed 3. It turns the miner
        // to a y rotation of 0.7071, a quarter turn about y, and keeps the camera 2.5 ahead in x.
        Play.run("move 1 0", "wait 1");
        Transform miner = GameObject.Find("Miner").transform;
        Assert.Equal(3f, Play.find<Rigidbody>("Miner").velocity.x, 3);
        Assert.InRange(miner.position.x, 2.9f, 3.1f);
        Assert.Equal(0.7071f, miner.rotation.y, 3);
        Assert.Equal(miner.position.x + 2.5f, GameObject.Find("MainCamera").transform.position.x, 1);
        Assert.Equal(3, anim("Hero"));
        Assert.True(SoundManager.instance.as_walking.isPlaying);

        // Lifting the stick returns the hero to idle and stops the walking sound.
        Play.run("lift");
        Assert.Equal(0, anim("Hero"));
        Assert.False(SoundManager.instance.as_walking.isPlaying);

        // An arrow key's release goes back to idle as well.
        Play.run("move 0 1", "key UpArrow");
        Assert.Equal(0, anim("Hero"));
        Assert.False(SoundManager.instance.as_walking.isPlaying);
    }

    [Fact]
    public void ZoneIconsDropWhereAllowedAndTheFloatingTextFollowsAndFades()
    {
        Play.start();
        // In a new game the shop icon stays hidden. The hill icon shows, and its animator goes to
        // 2 on entering and 1 on leaving.
        Play.run("enter Shop", "wait 0.1");
        Assert.False(Play.find<SpriteRenderer>("ShopIcon").enabled);
        Play.run("leave Shop", "enter GunungAkik", "wait 0.1");
        Assert.True(Play.find<SpriteRenderer>("MiningIcon").enabled);
        Assert.Equal(2, anim("MiningIcon"));
        Play.run("leave GunungAkik");
        Assert.Equal(1, anim("MiningIcon"));

        Play.dig(100, 0);
        MeshRenderer floating = Play.find<MeshRenderer>("WhatIgot");
        Assert.Equal(1f, floating.material.color.a);
        // The text fades during about 2.5 seconds while staying 0.15 to the right of the walking
        // miner, and it is fully transparent after that.
        Play.run("move 1 0", "wait 1.5");
        Assert.InRange(floating.material.color.a, 0.01f, 0.99f);
        Assert.Equal(GameObject.Find("Miner").transform.position.x + 0.15f, GameObject.Find("WhatIgot").transform.position.x, 2);
        Play.run("wait 1");
        Assert.True(floating.material.color.a <= 0);
    }

    [Fact]
    public void ScrollArrowsHideAtTheLimitsAndTheContentWidens()
    {
        Play.start(s => { });
        Image prev = Play.find<Image>("ScrollPrev");
        Image next = Play.find<Image>("ScrollNext");
        // Each drag sets the content offset: at 0, prev is hidden; at -200, both arrows show; at
        // -500, next is hidden.
        Play.run("drag ScrollContent 0 0");
        Assert.False(prev.enabled);
        Play.run("drag ScrollContent -200 0");
        Assert.True(prev.enabled && next.enabled);
        Play.run("drag ScrollContent -500 0");
        Assert.False(next.enabled);

        // Widening the content to about 1115 keeps a drag to -550 short of the end, so next shows
        // again.
        Play.run("send GemspediaScroll addGameObjectWidth");
        Assert.Equal(1115.001f, Play.find<RectTransform>("ScrollContent").sizeDelta.x, 2);
        Play.run("drag ScrollContent -550 0");
        Assert.True(next.enabled);
    }

    [Fact]
    public void PolishSparklePlaysAtTheStar()
    {
        Play.start(s => { });
        // Star 3 places the sparkle at local x 1.68, and it plays there.
        Play.run("send PolishParticle playParticle 3");
        Assert.True(Play.find<ParticleSystem>("PolishParticle").isPlaying);
        Assert.Equal(1.68f, GameObject.Find("PolishParticle").transform.localPosition.x);
    }
}

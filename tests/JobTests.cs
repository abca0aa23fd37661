/*
 * Plays the game through its scenes by tapping objects by name, moving them and advancing scaled
 * time, one test for each job. Each test reads the results from scene names, PlayerPrefs, button
 * sprites, label texts, audio and animation state and GUI draws. It also counts printed lines such
 * as PlayOneShot, OpenURL and Loading scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the scenes that the example builds.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void MainMenu_SwitchesSettingsOpensAddressesSwaysAndStarts()
    {
        Host.Start();
        AudioSource music = Find<AudioSource>("MusicObject");
        Assert.True(music.isPlaying);
        Host.Tap("Setting");
        Host.Run(0.6f);
        // The precision argument rounds both values to three decimals, so a float that ends its
        // move a hair off -0.15 still passes.
        Assert.Equal(-0.15f, Find("SettingLayer").transform.position.y, 3);
        Host.Tap("Music");
        // Music that is switched off is stored as 1 under the key music. The level start and sound
        // tests below set it the same way to mean off.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal("musicoff", Find<UIButton>("Music").normalSprite);
        Assert.False(music.isPlaying);
        Host.Tap("Music");
        Assert.Equal("musicon", Find<UIButton>("Music").normalSprite);
        Assert.True(music.isPlaying);
        Host.Tap("Sound");
        // Sound follows the same rule as music: 1 means off, and the sound test below expects no
        // effect to be printed while it is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundoff", Find<UIButton>("Sound").normalSprite);
        Host.Tap("Setting");
        // The second tap hides the layer at once, with no Run between the tap and the check.
        Assert.False(Active("SettingLayer"));
        Host.Tap("MoreGames");
        Host.Tap("RateUs");
        Host.Tap("Privacy");
        Assert.Contains("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Printed);
        Assert.Contains("OpenURL " + AdNetworkID_Android.Rate_US_URL, Printed);
        Assert.Contains("OpenURL http://studio.example/privacy.html", Printed);
        // The yaw is expected just short of a full turn, between 355 and 359.99 degrees, so the
        // camera must stand turned a little to one side at this point.
        Assert.InRange(Camera.main.transform.rotation.eulerAngles.y, 355f, 359.99f);
        Host.Tap("Start");
        Assert.Equal("WolfSelection", Scene);
    }

    [Fact]
    public void WolfSelection_StepsWithinTheTenAndPlayHowlsThenLoads()
    {
        Host.Start("WolfSelection");
        Assert.False(Active("Prev"));
        // Prev is hidden on the first wolf, and nine taps on Next reach the tenth, where Next is
        // hidden too.
        for (int i = 0; i < 9; i++) Host.Tap("Next");
        Assert.False(Active("Next"));
        Host.Tap("Prev");
        Assert.True(Active("Next"));
        Host.Tap("Play");
        Assert.Contains("PlayOneShot howl", Printed);
        Assert.Equal("howl", Find("Wolf").animation.playingClip);
        Assert.False(Active("Next") || Active("Prev"));
        // Loading shows 3 seconds after Play, and the scene changes 1.1 seconds after that.
        Host.Run(3);
        Assert.True(Active("Loading"));
        Host.Run(1.1f);
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void LevelSelection_ShowsLocksMovesCardsAndLoadsOnlyOpenLevels()
    {
        // With Level at 1, button 2 shows its plain sprite and button 3 its lock sprite. Tapping 3
        // leaves the scene as it is, while tapping 2 loads L2.
        PlayerPrefs.SetInt("Level", 1);
        Host.Start("LevelSelection");
        Assert.Equal("2", Find<UIButton>("2").normalSprite);
        Assert.Equal("3-lock", Find<UIButton>("3").normalSprite);
        Host.Tap("Next");
        Host.Run(1.2f);
        // After Next and 1.2 seconds, Card1 stands at x -3 and Card2 at 0, so the cards have slid
        // 3 units to the left.
        Assert.Equal(-3f, Find("Card1").transform.position.x, 3);
        Assert.Equal(0f, Find("Card2").transform.position.x, 3);
        Host.Tap("3");
        Assert.Equal("LevelSelection", Scene);
        Host.Tap("2");
        Assert.Equal("L2", Scene);
    }

    [Fact]
    public void LevelStart_TakesTheLevelFromTheSceneNameAndHonoursTheMusicSetting()
    {
        // The stale value 7 shows that the level is taken from the name L3 and not kept from
        // before; music at 1 must leave the camera's source silent.
        StaticVariables.currentLevel = 7;
        PlayerPrefs.SetInt("music", 1);
        Host.Start("L3");
        Assert.Equal(3, StaticVariables.currentLevel);
        Assert.False(Find<AudioSource>("Main Camera").isPlaying);
    }

    [Fact]
    public void Catch_ScoresPausesBleedsAndResumes()
    {
        Host.Start("L1");
        GameObject zebra = Find("Zebra1"), leopard = Find("Leopard");
        // The leopard's trigger touches the terrain from the first frame: that changes nothing.
        Assert.Equal("0", Find<UILabel>("ScoreLabel").text);
        Assert.False(StaticVariables.game_Pause);
        // Six draws at the start; once the zebra is caught, there is one fewer.
        Assert.Equal(6, GUI.drawn.Count);

        // Stopping the leopard 4.3 units short of the zebra in z is enough to catch it. The score
        // goes to 50, all three flags are set and the zebra's collider is turned off.
        Host.Move("Leopard", zebra.transform.position - new Vector3(0, 0, 4.3f));
        Assert.Equal("50", Find<UILabel>("ScoreLabel").text);
        Assert.True(StaticVariables.game_Pause && StaticVariables.isStandAnimRunning && StaticVariables.isHorseAnimatingJumporRearUp);
        Assert.Contains("PlayOneShot attack sequence", Printed);
        Assert.False(zebra.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(5, GUI.drawn.Count);
        float before = leopard.transform.position.z;
        Host.Run(0.1f);
        // During the pounce the leopard must gain more than 0.3 in z within 0.1 seconds.
        Assert.True(leopard.transform.position.z > before + 0.3f);
        // The zebra must not move from here through the rest of the test.
        Vector3 caughtAt = zebra.transform.position;
        Host.Run(0.4f);
        Assert.Equal("death", zebra.animation.playingClip);
        Assert.NotNull(Find("RedBlood(Clone)"));
        Host.Run(0.4f);
        Assert.True(zebra.transform.FindChild("khoon").gameObject.activeSelf);
        Assert.True(StaticVariables.game_Pause);
        Host.Run(1.4f);
        // By now 0.1 + 0.4 + 0.4 + 1.4 = 2.3 seconds have passed since the catch, the wait that
        // GameTest's Catch uses, and every flag is clear again.
        Assert.False(StaticVariables.game_Pause || StaticVariables.isStandAnimRunning || StaticVariables.isHorseAnimatingJumporRearUp);
        Host.Run(6);
        Assert.Equal(0.22f, zebra.transform.FindChild("khoon").localScale.x, 3);
        Assert.Equal(caughtAt, zebra.transform.position);
    }

    [Fact]
    public void LevelWon_UnlocksAtOnceShowsThePanelAfterFiveSecondsAndGoesOn()
    {
        Host.Start("L1");
        Catch("Zebra1");
        // Catching the first zebra saves nothing. Catching the second one stores Level 1 and
        // UnlockedLevel 2 at once.
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        Catch("Zebra2");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Active("LevelComplete"));
        // With the 2.3 seconds already run by Catch, the panel is checked 5.1 seconds after the
        // second catch.
        Host.Run(2.8f);
        Assert.True(Active("LevelComplete"));
        Assert.False(Active("Controls") || Active("HowlPanel") || Active("HomePause") || Active("ScoreTime"));
        Host.Tap("Next");
        Assert.Equal("L2", Scene);
    }

    [Fact]
    public void Timer_CountsDownShowsTheScoreAndEndsTheGameOnce()
    {
        Host.Start("L1");
        TimerScores timer = Find<TimerScores>("ScoreTime");
        // One Step is added so that after a single step the timer holds 75.4, shown as 1:15: 75
        // whole seconds is 1 minute 15, and the fraction is dropped.
        timer.myTimer = 75.4f + Host.Step;
        Host.Run(Host.Step);
        Assert.Equal("1:15", Find<UILabel>("TimeLabel").text);
        Find("ScoreTime").SendMessage("setScore", 50);
        Find("ScoreTime").SendMessage("setScore", 50);
        // Two messages of 50 add up, giving 100.
        Assert.Equal("100", Find<UILabel>("ScoreLabel").text);
        // From 0.1 seconds, one second of frames ends the game. The label stops at 0:00, and the
        // interstitial is shown once, not once each frame after the end.
        timer.myTimer = 0.1f;
        Host.Run(1);
        Assert.True(Active("GameOverPanel"));
        Assert.False(Active("TimePanel") || Active("HowlPanel") || Active("Controls"));
        Assert.Equal("0:00", timer.myLabel.text);
        Assert.Equal(1, Count("HZInterstitialAd.show"));
    }

    [Fact]
    public void LevelButtons_HomeDialogPauseHowlAndMusic()
    {
        Host.Start("L1");
        AudioSource music = Find<AudioSource>("Main Camera");
        UILabel time = Find<UILabel>("TimeLabel");
        Host.Tap("Home");
        Assert.True(Active("HomePanel"));
        Assert.False(Active("Controls") || Active("TimePanel") || Active("HowlPanel"));
        // For 2 seconds with the home dialog open, the time label must stay frozen while the music
        // goes on.
        string frozen = time.text;
        Host.Run(2);
        Assert.Equal(frozen, time.text);
        Assert.True(music.isPlaying);
        Host.Tap("No");
        Assert.False(Active("HomePanel"));
        Assert.True(Active("Controls") && Active("TimePanel") && Active("HowlPanel") && StaticVariables.isPointers);

        Host.Tap("Pause");
        Assert.True(Active("PausePanel"));
        // Pausing stops the music and the pointers, and Resume brings both back along with the
        // controls.
        Assert.False(music.isPlaying || StaticVariables.isPointers);
        Host.Tap("Resume");
        Assert.False(Active("PausePanel"));
        Assert.True(music.isPlaying && StaticVariables.isPointers && Active("Controls"));

        Host.Tap("Howl");
        Assert.Equal("roar", Find("Leopard").animation.playingClip);
        Host.Tap("Howl");
        Host.Run(2);
        Host.Tap("Howl");
        Assert.Equal(1, Count("PlayOneShot howl"));
        Host.Tap("Howl");
        Assert.Equal(2, Count("PlayOneShot howl"));

        Host.Tap("MusicToggle");
        // In a level, MusicToggle uses the same key and value as the menu's Music button.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(music.isPlaying);
        Host.Tap("MusicToggle");
        Assert.True(music.isPlaying);
        Host.Tap("Home");
        Host.Tap("Yes");
        Assert.Equal("Splash", Scene);
    }

    [Fact]
    public void LevelButtons_RestartHomeAndRetryLoadTheirScenes()
    {
        Host.Start("L2");
        Host.Tap("Pause");
        Host.Tap("Restart");
        // Two loads of L2 are printed, one from the start and one from Restart.
        Assert.Equal(2, Count("Loading scene L2"));
        // 0.05 seconds left and half a second of play bring up the game over screen, where Retry
        // is tapped.
        Find<TimerScores>("ScoreTime").myTimer = 0.05f;
        Host.Run(0.5f);
        // An object tagged doDestroy, with a child, is in the scene when Retry is tapped; the test
        // checks only that Loading shows and that L2 loads a third time after 1.1 seconds.
        GameObject left = new GameObject("Left") { tag = "doDestroy" };
        new GameObject("LeftPart").transform.parent = left.transform;
        Host.Tap("Retry");
        Assert.True(Active("Loading"));
        Host.Run(1.1f);
        Assert.Equal(3, Count("Loading scene L2"));
        Host.Tap("Pause");
        Host.Tap("PauseHome");
        Assert.Equal("Splash", Scene);
    }

    [Fact]
    public void FleeingAnimal_RunsAlongItsPathNearTheLeopardAndRestsFarFromIt()
    {
        Host.Start("L1");
        GameObject zebra = Find("Zebra1");
        Vector3 start = zebra.transform.position;
        // At 20 units behind, the zebra must run, in its run clip with its audio on, and gain more
        // than 3 in x within half a second. At 80 units it must stay exactly where it is, idle,
        // with its audio off.
        Host.Move("Leopard", start - new Vector3(0, 0, 20));
        Host.Run(0.5f);
        Assert.True(zebra.transform.position.x > start.x + 3);
        Assert.Equal("run", zebra.animation.playingClip);
        Assert.True(zebra.audio.enabled);
        Host.Move("Leopard", start - new Vector3(0, 0, 80));
        Vector3 resting = zebra.transform.position;
        Host.Run(0.5f);
        Assert.Equal(resting, zebra.transform.position);
        Assert.Equal("idle", zebra.animation.playingClip);
        Assert.False(zebra.audio.enabled);
    }

    [Fact]
    public void RunningAnimal_LoopsAlongItsPath()
    {
        Host.Start("L1");
        GameObject stag = Find("RunningStag");
        Vector3 start = iTweenPath.GetPath("Path RunningStag")[0];
        Host.Run(5);
        Assert.True(Vector3.Distance(start, stag.transform.position) > 10);
        Assert.Equal("Running Stag", stag.animation.playingClip);
        // A lap is 334 frames of 0.003, the first of them run by the start.
        Host.Run(333 * Host.Step - 5);
        Assert.True(Vector3.Distance(start, stag.transform.position) < 0.01f);
    }

    [Fact]
    public void Pointers_DrawAnArrowOverAnAnimalOnScreenAndAtTheEdgeOtherwise()
    {
        Host.Start("L1");
        Vector3 zebra = Camera.main.WorldToScreenPoint(Find("Zebra1").transform.position);
        // GUI rectangles count y from the top, while WorldToScreenPoint counts it from the bottom.
        // So the arrow's y is Screen.height minus the zebra's screen y, minus 50, which is 50
        // pixels above the animal. Every draw must also stay within the screen.
        Assert.Contains(GUI.drawn, d => Math.Abs(d.position.x - zebra.x) < 0.01f && Math.Abs(d.position.y - (Screen.height - zebra.y - 50)) < 0.01f);
        Assert.All(GUI.drawn, d => Assert.True(d.position.x >= 0 && d.position.x <= Screen.width && d.position.y >= 0 && d.position.y <= Screen.height));
        Host.Move("Main Camera", new Vector3(500, 5, -10));
        // With the camera moved 500 units away along x, the zebra is off screen, so its arrow is
        // pinned to the left edge and turned 180 degrees.
        Assert.Contains(GUI.drawn, d => d.position.x == 0 && d.angle == 180);
    }

    [Fact]
    public void Ground_AnimalsStandOnTheTerrainFallOffItAndStayUpright()
    {
        Host.Start("L1");
        Transform hippo = Find("Hippo").transform;
        // Dropped from y 3, the hippo must still be between 1 and 2.99 after 0.1 seconds, and
        // between 0.01 and 0.5 a second later.
        hippo.position = new Vector3(-55, 3, -10);
        Host.Run(0.1f);
        Assert.InRange(hippo.position.y, 1f, 2.99f);
        Host.Run(1);
        Assert.InRange(hippo.position.y, 0.01f, 0.5f);
        // Put below the ground at y -2, the hippo must be back at y 1 within one step.
        hippo.position = new Vector3(-55, -2, -10);
        Host.Run(Host.Step);
        Assert.Equal(1f, hippo.position.y, 3);
        // Off the terrain at x 300 the hippo falls below -5. Its tilt of 20 and 10 degrees is
        // cleared, while its heading of 90 degrees is kept.
        hippo.rotation = Quaternion.Euler(20, 90, 10);
        hippo.position = new Vector3(300, 0, 0);
        Host.Run(0.5f);
        Assert.True(hippo.position.y < -5);
        Vector3 euler = hippo.rotation.eulerAngles;
        Assert.Equal(90f, euler.y, 2);
        Assert.True(Math.Abs(euler.x) < 0.01f && Math.Abs(euler.z) < 0.01f);
    }

    [Fact]
    public void Sounds_EffectsOnlyWhenSoundIsOnAndTheAttackPausesTheMusicAWhile()
    {
        PlayerPrefs.SetInt("sound", 1);
        Host.Start("LevelSelection");
        MusicSoundState sounds = Find<MusicSoundState>("MusicObject");
        Host.Tap("3");
        // With sound at 1, the attack sound prints nothing and the music keeps playing.
        sounds.AudioCheckSound(4);
        Assert.Equal(0, Count("PlayOneShot"));
        Assert.True(sounds.audio.isPlaying);
        PlayerPrefs.SetInt("sound", 0);
        sounds.AudioCheckSound(4);
        Assert.Contains("PlayOneShot attack", Printed);
        // With sound on, the attack pauses the music, so it is silent at 0.4 seconds and playing
        // again by 0.6.
        Host.Run(0.4f);
        Assert.False(sounds.audio.isPlaying);
        Host.Run(0.2f);
        Assert.True(sounds.audio.isPlaying);
        // With music at 1, the music stays off 0.6 seconds after the attack.
        PlayerPrefs.SetInt("music", 1);
        sounds.AudioCheckSound(4);
        Host.Run(0.6f);
        Assert.False(sounds.audio.isPlaying);
    }
}

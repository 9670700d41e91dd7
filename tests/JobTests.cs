/*
 * Plays each job of the game end to end through Player, which restarts the program with random
 * seeded to 7 and a 1920x1080 fullscreen display, types its commands and returns what they
 * printed. Assertions read three kinds of output: "show" lines for a named text, slider, image or
 * sprite, "sound:" lines for each clip, and "scene:" lines for loads. To skip long waits, tests
 * set state straight on components found by name, such as the cycle clock, the counters or the
 * level bar, then let time run with "wait".
 */
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>
/// One test a job of the design, each played from the start as a player would.
/// </summary>
public class JobTests
{
    [Fact]
    public void Menu_ShowsTheCursor_PlayLoadsTheGame_QuitEnds()
    {
        // Hiding the cursor first makes the "cursor shown" line prove that the menu turned it back
        // on.
        Cursor.visible = false;
        Player.OpenMenu();
        Assert.Contains("cursor shown", Player.Type("show"));
        Assert.Contains("scene: Main Game", Player.Type("ui Play"));
        // The menu is opened again because "ui Play" left it; Command returns false once Quit ends
        // the program.
        Player.OpenMenu();
        Assert.False(Program.Command("ui Quit"));
    }

    [Fact]
    public void Settings_SetTheMixerSoundsAndDisplay_AndShowOnTheNextMenu()
    {
        Player.OpenMenu();
        // All five settings change in one go; carriage returns are dropped so the Hover line
        // directly followed by the Click line matches on any line ending.
        string heard = Player.Type("ui Volume -20", "ui Fullscreen off", "ui Resolution 0", "ui SFX off", "ui Music off");
        Assert.Contains("sound: Hover\nsound: Click", heard.Replace("\r", ""));
        // The mixer is read back by its exposed parameter name to confirm that the slider's -20
        // reached it.
        Player.Get<SettingsMenu>("Canvas").audioMixer.GetFloat("volume", out float volume);
        Assert.Equal(-20, volume);
        Assert.False(Screen.fullScreen);
        // Resolution option 0 must be the 1280-wide mode, replacing the 1920 mode that Player
        // starts with.
        Assert.Equal(1280, Screen.currentResolution.width);
        // With SFX and music both off, a round trip into the game, through the pause menu and back
        // plays no sound at all.
        Assert.DoesNotContain("sound:", Player.Type("ui Play", "press escape", "ui Menu", "wait 0.1"));
        // The menu opened again must show the stored settings, not the defaults.
        Assert.Equal("off", Player.Shown("toggle Music"));
        Assert.Equal("off", Player.Shown("toggle SFX"));
        Assert.Equal("-20 of 0", Player.Shown("slider Volume"));
        Assert.Contains("sound: Music Day 2", Player.Type("ui Music on"));
    }

    [Fact]
    public void Music_PlaysDayMusic_ThenTheNightTrackAtNight()
    {
        Player.OpenMenu();
        // The day track must start after the play click, and the night track must follow within
        // the 300 s.
        string heard = Player.Type("show", "ui Play", "wait 300");
        int dayMusic = heard.IndexOf("sound: Music Day 2");
        Assert.True(dayMusic > 0);
        Assert.True(heard.IndexOf("sound: Music 2") > dayMusic);
    }

    [Fact]
    public void Moving_StaysOnTheMap_StopsWhilePaused_AndTheHandAims()
    {
        Player.OpenGame();
        // Trace: one second of s below moves 3 units, so 7 s right and 5 s up would reach (21,
        // 15), but the map stops the player at (18.40, 13.40); the mouse straight above turns the
        // hand to 90.
        Player.Type("mouse 0 5", "hold d 7", "hold w 5");
        Assert.Equal("(18.40, 13.40) turned 90: holdingSwords", Player.Shown("sprite Hand"));
        // While paused, movement keys and a new mouse point leave position and angle unchanged.
        Player.Type("press escape", "hold sa 1", "mouse -5 0");
        Assert.Equal("(18.40, 13.40) turned 90: holdingSwords", Player.Shown("sprite Hand"));
        // Escape resumes; one second of s moves y from 13.40 to 10.40, and the point (18.4, 5)
        // lies straight below, so the hand turns -90.
        Player.Type("press escape", "hold s 1", "mouse 18.4 5", "wait 0.1");
        Assert.Equal("(18.40, 10.40) turned -90: holdingSwords", Player.Shown("sprite Hand"));
    }

    [Fact]
    public void Gathering_HitsGiveBerriesStoneAndWood()
    {
        Player.OpenGame();
        // Each resource is reached by walking from where the previous step left the player, then
        // hit once and recognised by its own sound.
        Assert.Contains("sound: Hitting bush", Player.Type("mouse 0 5", "hold w 0.5", "click", "wait 1"));
        Assert.Contains("sound: Stone hit", Player.Type("hold s 0.5", "mouse -8 0", "hold a 0.5", "click", "wait 1"));
        Assert.Contains("sound: Hit Tree", Player.Type("mouse 8 0", "hold d 1", "click", "wait 1"));
        // One hit gives exactly one of each resource.
        Assert.Equal("1", Player.Shown("text BerryCount"));
        Assert.Equal("1", Player.Shown("text StoneCount"));
        Assert.Equal("1", Player.Shown("text WoodCount"));
    }

    [Fact]
    public void Hunting_SheepRunFasterWhenHit_FiveHitsKillASheep_TenACat()
    {
        Player.OpenGame();
        // The player aims right; before each hit the animal is put 1.2 units to the right, where
        // the click reaches it.
        Player.Type("mouse 5 0");
        for (int i = 0; i < 5; i++)
        {
            Player.Put("Sheep", 1.2f, 0);
            Player.Type("click", "wait 0.6");
            if (i == 0)
            {
                // After the first hit the sheep is moved far off and timed: 0.1 s later it has
                // covered 0.3 units, 3 units a second.
                Vector3 before = Player.Put("Sheep", -8, -8).transform.position;
                Player.Type("wait 0.1");
                Vector3 moved = GameObject.Find("Sheep").transform.position - before;
                Assert.Equal(0.3, System.Math.Sqrt(moved.x * moved.x + moved.y * moved.y), 2);
            }
        }
        // Five hits kill the sheep for 40 meat, and the sheep found afterwards must lie outside
        // the camera's 0 to 1 viewport.
        Assert.Equal("40", Player.Shown("text MeatCount"));
        Vector3 seen = Camera.main.WorldToViewportPoint(GameObject.Find("Sheep").transform.position);
        Assert.True(seen.x < 0 || seen.x > 1 || seen.y < 0 || seen.y > 1);
        for (int i = 0; i < 10; i++)
        {
            Player.Put("Cat", 1.2f, 0);
            Player.Type("click", "wait 0.6");
        }
        // Ten hits kill the cat for another 40 meat, 80 in all.
        Assert.Equal("80", Player.Shown("text MeatCount"));
    }

    [Fact]
    public void Cats_ChaseByNight_AndHurtOnContactOnceASecond()
    {
        Player.OpenGame();
        // Clock 300 is night, as the day/night test shows the moon from 260.
        Player.Get<dayNight>("DayNight").time = 300;
        Player.Put("Cat", 4, 0);
        string heard = Player.Type("wait 3.5");
        // Splitting on the sound text and subtracting one counts its lines: three hurts from
        // contact within 3.5 s.
        Assert.Equal(3, heard.Split("sound: Player hurt").Length - 1);
        Assert.Equal("13 of 15", Player.Shown("slider HealthBar"));
    }

    [Fact]
    public void Eating_BerriesAndMeatFeedAndHeal_ButNotWhenFull()
    {
        Player.OpenGame();
        Player.Counts.addTheNewBerry(10);
        Player.Counts.addTheNewMeat(20);
        // With hunger full, clicking berries eats nothing and all 10 stay.
        Player.Type("press 2", "click", "wait 0.1");
        Assert.Equal("10", Player.Shown("text BerryCount"));
        // Forty seconds take hunger from 20 to 19; one click then eats, spending all 10 berries
        // and filling hunger again.
        Player.Type("wait 40");
        Assert.Equal("19 of 20", Player.Shown("slider Hunger"));
        Assert.Contains("sound: Eating", Player.Type("click", "wait 0.1"));
        Assert.Equal("0", Player.Shown("text BerryCount"));
        Assert.Equal("20 of 20", Player.Shown("slider Hunger"));
        // Three damage leaves room to heal; eating spends all 20 meat and health reads 14 of 15.
        Player.Get<PlayerHealth>("Player").TakeDamage(3);
        Player.Type("press 3", "click", "wait 0.1");
        Assert.Equal("0", Player.Shown("text MeatCount"));
        Assert.Equal("14 of 15", Player.Shown("slider HealthBar"));
    }

    [Fact]
    public void Survival_HungerAndColdFall_HealthComesBack_AndDeathEndsTheGame()
    {
        Player.OpenGame();
        // Health regenerates: two damage is gone within 6.1 s.
        Player.Get<PlayerHealth>("Player").TakeDamage(2);
        Player.Type("wait 6.1");
        Assert.Equal("15 of 15", Player.Shown("slider HealthBar"));
        // Hunger first drops about 40 s into the game, 0.1 + 6.1 + 34, as in the eating test.
        Player.Type("wait 34");
        Assert.Equal("19 of 20", Player.Shown("slider Hunger"));
        Player.Counts.addTheNewBerry(10);
        Player.Get<PlayerHealth>("Player").TakeDamage(1);
        Player.Type("press 2", "click", "wait 3.1");
        Assert.Equal("15 of 15", Player.Shown("slider HealthBar"));
        // From clock 280, 30 s of night take cold from 20 to 12; 70 s more end in the death sound
        // and the start screen loading.
        Player.Get<dayNight>("DayNight").time = 280;
        Player.Type("wait 30");
        Assert.Equal("12 of 20", Player.Shown("slider Cold"));
        string heard = Player.Type("wait 70");
        Assert.Contains("sound: Die", heard);
        Assert.Contains("scene: Start and end Screen", heard);
    }

    [Fact]
    public void DayAndNight_OverlaySunMoonCatsMusicAndALevelPointADay()
    {
        Player.OpenGame();
        dayNight cycle = Player.Get<dayNight>("DayNight");
        // 239 + 21 = 260: the moon shows, the overlay is black at alpha 0.18, cats count it as
        // night and the audio manager has left day.
        cycle.time = 239;
        Player.Type("wait 21");
        Assert.Equal("Moon rgba(1.00, 1.00, 1.00, 1.00)", Player.Shown("image SunMoon"));
        Assert.Equal("none rgba(0.00, 0.00, 0.00, 0.18)", Player.Shown("image NightOverlay"));
        Assert.True(Player.Get<CatAI>("Cat").isNight);
        Assert.False(Player.Get<audioManger>("AudioManager").day);
        // 470 + 30 = 500 is day again for the sun and the cats, while the overlay reads alpha
        // 0.20.
        cycle.time = 470;
        Player.Type("wait 30");
        Assert.Equal("Sun rgba(1.00, 1.00, 1.00, 1.00)", Player.Shown("image SunMoon"));
        Assert.Equal("none rgba(0.00, 0.00, 0.00, 0.20)", Player.Shown("image NightOverlay"));
        Assert.False(Player.Get<CatAI>("Cat").isNight);
        // Two seconds from 519 pass the day's end and add its point: the bar goes from its opening
        // 1 of 3 to 2 of 3.
        cycle.time = 519;
        Player.Type("wait 2");
        Assert.Equal("2 of 3", Player.Shown("slider LevelBar"));
    }

    [Fact]
    public void Levels_FillTheBar_AndUnlockRecipesAndHarderChallenges()
    {
        Player.OpenGame();
        // At level zero, 250 wood and stone still leave the tree recipe a question mark.
        Player.Counts.addTheNewWood(250);
        Player.Counts.addTheNewStone(250);
        Player.Type("wait 0.1");
        Assert.StartsWith("questionMark", Player.Shown("image Trees"));
        // The bar opens at one of three, so two points reach level 1; it restarts at 0 of 4 and
        // trees unlock, bows not yet.
        Player.GainPoints(2);
        Player.Type("wait 0.1");
        Assert.Equal("1", Player.Shown("text LevelNumber"));
        Assert.Equal("0 of 4", Player.Shown("slider LevelBar"));
        Assert.StartsWith("Tree ", Player.Shown("image Trees"));
        Assert.StartsWith("questionMark", Player.Shown("image Bows"));
        // Four more points reach level 2, which unlocks bows and sets isRightLevel on the
        // challenges.
        Player.GainPoints(4);
        Player.Type("wait 0.1");
        Assert.Equal("2", Player.Shown("text LevelNumber"));
        Assert.StartsWith("Bow ", Player.Shown("image Bows"));
        Assert.True(Player.Get<Challenge>("Challenges").isRightLevel);
    }

    [Fact]
    public void Crafting_ShowsAffordableRecipes_PlacesAndPays_AndHidesCappedOnes()
    {
        Player.OpenGame();
        Player.GainPoints(6);
        Player.Counts.addTheNewWood(50);
        Player.Counts.addTheNewStone(50);
        Player.Type("wait 0.1");
        Assert.StartsWith("campfire", Player.Shown("image campFire"));
        // Choosing the campfire while holding spikes takes the campfire.
        Player.Type("ui Spikes", "wait 0.1");
        // Place adds the campfire's 50 wood and 25 stone to the 50 of each, so paying leaves 50
        // and 50.
        Assert.Contains("sound: Placing Gameobject", Player.Place("campFire", 50, 25));
        // Aiming at (5, 0) puts the unlit campfire 1.5 units ahead of the player.
        Assert.Equal("(1.50, 0.00) turned 0: noFlame", Player.Shown("sprite Campfire(Clone)"));
        Assert.Equal("50", Player.Shown("text WoodCount"));
        Assert.Equal("50", Player.Shown("text StoneCount"));
        Assert.Equal("1", Player.Shown("text PlacedCampfires"));
        // One placed campfire hides the recipe though 50 wood and 50 stone would pay for another.
        Assert.StartsWith("questionMark", Player.Shown("image campFire"));
        Player.Type("mouse 5 5", "ui Walls", "click", "wait 0.1");
        // Aiming at (5, 5) places 1.5 units along 45 degrees, 1.5 × 0.707 ≈ 1.06 on each axis; the
        // wall's 50 wood empties the stock.
        Assert.Equal("(1.06, 1.06) turned 45: Wall", Player.Shown("sprite Wall(Clone)"));
        Assert.Equal("0", Player.Shown("text WoodCount"));
        Assert.Equal("1", Player.Shown("text PlacedWalls"));
    }

    [Fact]
    public void Bow_CostsTwoHundredWood_ShootsArrowsForTenWoodThatHurtAnimals()
    {
        Player.OpenGame();
        Player.GainPoints(6);
        Player.Counts.addTheNewWood(230);
        // The bow is crafted, not placed: 230 − 200 leaves 30 wood, and the mouse aims down at
        // where the sheep is then put.
        Player.Type("wait 0.1", "mouse 0 -5", "ui Bows", "wait 0.1");
        Assert.Equal("30", Player.Shown("text WoodCount"));
        Assert.Equal("1", Player.Shown("text CraftedBows"));
        Player.Type("press 1", "press 4");
        Assert.EndsWith("holdingBows", Player.Shown("sprite Hand"));
        Player.Put("Sheep", 0, -2.5f);
        // Each arrow costs 10 wood, 30 down to 20; 1.1 s more of clicking spends the last 20.
        Assert.Contains("sound: Hitting animal", Player.Type("click", "wait 1"));
        Assert.Equal("20", Player.Shown("text WoodCount"));
        Player.Type("click 1.1");
        Assert.Equal("0", Player.Shown("text WoodCount"));
    }

    [Fact]
    public void Remover_RemovesWhatIsInReachForTwoHundredStone_Twice()
    {
        Player.OpenGame();
        Player.GainPoints(6);
        Player.Counts.addTheNewStone(400);
        // A remover used on the tree to the right takes it away and spends 200 of the 400 stone.
        Player.Type("mouse 8 0", "hold d 0.5", "ui Removers", "click", "wait 0.1");
        Assert.Null(Player.Shown("sprite Tree"));
        Assert.Equal("200", Player.Shown("text StoneCount"));
        // A second one takes the stone to the left; after two the recipe stays hidden even with
        // 200 stone again.
        Player.Type("mouse -8 0", "hold a 1", "ui Removers", "click", "wait 0.1");
        Assert.Null(Player.Shown("sprite Stone"));
        Assert.Equal("2", Player.Shown("text CraftedRemovers"));
        Player.Counts.addTheNewStone(200);
        Player.Type("wait 0.1");
        Assert.StartsWith("questionMark", Player.Shown("image Removers"));
    }

    [Fact]
    public void BreakingAPlacedWall_TakesTwentyHits_AndGivesItsWoodBack()
    {
        Player.OpenGame();
        Player.Place("Walls", 50, 0);
        Assert.Equal("0", Player.Shown("text WoodCount"));
        // After 12 s of clicking the wall still stands; one more second breaks it, returning its
        // 50 wood and lowering the placed count.
        Player.Type("click 12");
        Assert.NotNull(Player.Shown("sprite Wall(Clone)"));
        Player.Type("click 1", "wait 0.1");
        Assert.Null(Player.Shown("sprite Wall(Clone)"));
        Assert.Equal("50", Player.Shown("text WoodCount"));
        Assert.Equal("0", Player.Shown("text PlacedWalls"));
    }

    [Fact]
    public void Spikes_HurtAnAnimalTouchingThem_OnceASecond()
    {
        Player.OpenGame();
        Player.GainPoints(6);
        Player.Place("Spikes", 25, 50);
        // With its AI off the sheep stays on the spikes placed 1.5 units right.
        Player.Put("Sheep", 1.5f, 0).GetComponent<AI>().enabled = false;
        // Hits come once a second from first contact, so the fifth and fatal one lands near 4 s:
        // no meat at 3.9 s, 40 by 4.1 s.
        Player.Type("wait 3.9");
        Assert.Equal("0", Player.Shown("text MeatCount"));
        Player.Type("wait 0.2");
        Assert.Equal("40", Player.Shown("text MeatCount"));
    }

    [Fact]
    public void Campfire_LitWithE_BurnsAndWarms_ThenGoesOut()
    {
        Player.OpenGame();
        // 70 wood and 35 stone pay the 50 and 25 to place and leave the 20 and 10 that lighting
        // takes; the info text shows until it is lit.
        Player.Place("campFire", 70, 35);
        Assert.NotNull(Player.Shown("text FireInfo"));
        Assert.Contains("sound: Campfire", Player.Type("press e", "wait 0.1"));
        Assert.EndsWith(": Fire", Player.Shown("sprite Campfire(Clone)"));
        Assert.Equal("0", Player.Shown("text WoodCount"));
        Assert.Null(Player.Shown("text FireInfo"));
        // Cold lowered to 10 of 20 rises to 13 within 9.1 s at night beside the lit fire.
        Player.Counts.loseCold(10);
        Player.Get<dayNight>("DayNight").time = 280;
        Player.Type("wait 9.1");
        Assert.Equal("13 of 20", Player.Shown("slider Cold"));
        // About 181 s after lighting, that sound plays and the sprite is back to unlit.
        Assert.Contains("sound: Hitting bush 1", Player.Type("wait 172"));
        Assert.EndsWith(": noFlame", Player.Shown("sprite Campfire(Clone)"));
    }

    [Fact]
    public void Traps_ArmedWithE_HoldAnAnimalThatWalksIn()
    {
        Player.OpenGame();
        Player.GainPoints(6);
        // 80 wood pays the trap's 50 and leaves the 30 that arming takes.
        Player.Place("Trap", 80, 25);
        Assert.NotNull(Player.Shown("text TrapInfo"));
        Player.Put("Sheep", 1.5f, 0.4f);
        Player.Put("Cat", 1.5f, -0.4f);
        Player.Type("wait 0.1");
        Player.Put("Sheep", -10, -10);
        Player.Put("Cat", -10, 10);
        Player.Type("press e", "wait 0.1");
        Assert.EndsWith(": Trap", Player.Shown("sprite Trap(Clone)"));
        Assert.Equal("0", Player.Shown("text WoodCount"));
        // Having passed through the trap before it was armed, neither is held by another, open trap.
        Player.Place("Trap", 50, 25, "-5 0");
        // Each animal put on the open second trap, 1.5 units left of the player, must still move
        // within 0.5 s.
        foreach (string animal in new[] { "Sheep", "Cat" })
        {
            Vector3 start = Player.Put(animal, -1.5f, 0.4f).transform.position;
            Player.Type("wait 0.5");
            Assert.NotEqual(start, GameObject.Find(animal).transform.position);
            Player.Put(animal, -10, -10);
        }
        // The sheep put on the armed trap must not move at all in 2 s.
        Vector3 held = Player.Put("Sheep", 1.5f, 0.4f).transform.position;
        Player.Type("wait 2");
        Assert.Equal(held, GameObject.Find("Sheep").transform.position);
    }

    [Fact]
    public void Challenges_OpenEveryTwoMinutes_GiveALevelPointWhenMet_AndResetWhenTimeRunsOut()
    {
        Player.OpenGame();
        Challenge challenge = Player.Get<Challenge>("Challenges");
        // The first challenge opens at 120 s; the seeded random picks its index, which selects
        // from both arrays below.
        Player.Type("wait 120");
        Assert.True(challenge.challengeIsActive);
        // Index 0 names no counter and has target 0; 1 to 4 count cats, sheep, walls and destroyed
        // campfires against targets 3, 5, 5 and 1.
        Assert.Equal("0", Player.Shown("text " + new[] { "", "CatsKilled", "SheepKilled", "WallsPlaced", "CampfiresDestroyed" }[challenge.challenge]));
        // Each round reports one of every kind, campfires as -1, so only the active challenge's
        // count moves, and exactly to its target.
        for (int i = 0; i < new[] { 0, 3, 5, 5, 1 }[challenge.challenge]; i++)
        {
            challenge.setCat(1);
            challenge.setSheep(1);
            challenge.setWall(1);
            challenge.setCampfire(-1);
        }
        // Meeting the target plays the success sound and adds a point, 1 of 3 to 2 of 3.
        Assert.Contains("sound: Success", Player.Type("wait 0.1"));
        Assert.Equal("2 of 3", Player.Shown("slider LevelBar"));
        Player.Type("wait 120");
        Assert.True(challenge.challengeIsActive);
        challenge.setCat(1);
        challenge.setSheep(1);
        // The next window opens 120 s later; left unmet, it closes 60 s on without a point.
        Player.Type("wait 60");
        Assert.False(challenge.challengeIsActive);
        Assert.Equal("2 of 3", Player.Shown("slider LevelBar"));
    }

    [Fact]
    public void Pause_EscapeAndTheResumeMenuAndQuitButtons()
    {
        Player.OpenGame();
        // Pausing sets timeScale to 0, and the menu is still up after a 1 s wait while time is
        // frozen.
        Player.Type("press escape", "wait 1");
        Assert.NotNull(Player.Shown("text Resume"));
        Assert.Equal(0f, Time.timeScale);
        Player.Type("press escape");
        Assert.Null(Player.Shown("text Resume"));
        Player.Type("press escape", "ui Resume");
        Assert.Equal(1f, Time.timeScale);
        // Menu from pause loads the start screen and must clear the static paused flag, which
        // otherwise carries into the next game.
        Assert.Contains("scene: Start and end Screen", Player.Type("press escape", "ui Menu", "wait 0.1"));
        Assert.False(PauseMenu.GameIsPaused);
        Player.OpenGame();
        Player.Type("press escape");
        // Quit also ends the program from the pause menu.
        Assert.False(Program.Command("ui Quit"));
    }
}

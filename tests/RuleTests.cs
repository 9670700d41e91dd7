/*
 * Checks the rules behind the jobs at their edges: challenge windows and counting, placed and
 * crafted caps, recipe costs and levels, level-bar arithmetic, cold, and what campfires and traps
 * need. Each test starts a fresh game through Player, sets state straight on components, then lets
 * time run.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, played from the start and checked where a slip would show.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Targets by challenge index: 0 is no challenge, then cats 3, sheep 5, walls 5, destroyed
    /// campfires 1.
    /// </summary>
    static readonly int[] targets = { 0, 3, 5, 5, 1 };

    /// <summary>
    /// One of every kind per round, campfires as -1, so only the active challenge's count moves.
    /// </summary>
    static void Report(Challenge challenge, int times)
    {
        for (int i = 0; i < times; i++)
        {
            challenge.setCat(1);
            challenge.setSheep(1);
            challenge.setWall(1);
            challenge.setCampfire(-1);
        }
    }

    [Fact]
    public void Challenge_OvershootingTheTargetFails_AndTheWindowResetsUnmet()
    {
        Player.OpenGame();
        Challenge challenge = Player.Get<Challenge>("Challenges");
        Player.Type("wait 120");
        // One report past the target: no success in 59 s, then at 60 s the window closes, falls
        // back to index 0 and gives no point, leaving 1 of 3.
        Report(challenge, targets[challenge.challenge] + 1);
        Assert.DoesNotContain("sound: Success", Player.Type("wait 59"));
        Assert.True(challenge.challengeIsActive);
        Player.Type("wait 1.1");
        Assert.False(challenge.challengeIsActive);
        Assert.Equal(0, challenge.challenge);
        Assert.Equal("1 of 3", Player.Shown("slider LevelBar"));
        Player.Type("wait 120");
        // The next window, 120 s later, succeeds when hit exactly.
        Report(challenge, targets[challenge.challenge]);
        Assert.Contains("sound: Success", Player.Type("wait 0.1"));
    }

    [Fact]
    public void Challenge_RemovingWallsDoesNotUndoProgress_AndOtherReportsAreDropped()
    {
        Player.OpenGame();
        Challenge challenge = Player.Get<Challenge>("Challenges");
        challenge.challengeIsActive = true;
        challenge.wallChallenge = true;
        AmountOfPlacedObjects placed = Player.Get<AmountOfPlacedObjects>("PlacedObjectsInfo");
        // Four walls placed and removed count four, as removals do not subtract; the sheep report
        // is dropped; the fifth wall meets the target of 5.
        for (int i = 0; i < 4; i++)
        {
            placed.newPlacedWall(1);
            placed.newPlacedWall(-1);
        }
        challenge.setSheep(5);
        Assert.DoesNotContain("sound: Success", Player.Type("wait 0.1"));
        placed.newPlacedWall(1);
        Assert.Contains("sound: Success", Player.Type("wait 0.1"));
    }

    [Fact]
    public void PlacedCaps_HideARecipeAtTheCap_AndShowItAgainWhenOneBreaks()
    {
        Player.OpenGame();
        Player.Counts.addTheNewWood(500);
        AmountOfPlacedObjects placed = Player.Get<AmountOfPlacedObjects>("PlacedObjectsInfo");
        // Three placed walls reach the cap: the recipe hides and choosing it places nothing
        // despite 500 wood.
        placed.newPlacedWall(3);
        Player.Type("wait 0.1");
        Assert.Equal("3", Player.Shown("text PlacedWalls"));
        Assert.StartsWith("questionMark", Player.Shown("image Walls"));
        Player.Type("ui Walls", "click", "wait 0.1");
        Assert.Null(Player.Shown("sprite Wall(Clone)"));
        // One wall gone opens the recipe again.
        placed.newPlacedWall(-1);
        Player.Type("wait 0.1");
        Assert.StartsWith("Wall ", Player.Shown("image Walls"));
    }

    [Theory]
    [InlineData(49, 25, 0, "campFire", "questionMark")]
    [InlineData(50, 25, 0, "campFire", "campfire")]
    [InlineData(50, 25, 1, "Trap", "questionMark")]
    [InlineData(50, 25, 2, "Trap", "trap")]
    [InlineData(25, 50, 2, "Spikes", "spike")]
    [InlineData(249, 0, 1, "Trees", "questionMark")]
    [InlineData(0, 250, 1, "Stones", "Stone")]
    [InlineData(200, 0, 1, "Bows", "questionMark")]
    [InlineData(0, 200, 2, "Removers", "Remover")]
    public void Crafting_RecipesNeedTheirCostAndLevel(int wood, int stone, int level, string slot, string shown)
    {
        Player.OpenGame();
        Player.Counts.addTheNewWood(wood);
        Player.Counts.addTheNewStone(stone);
        // Points for levels 0, 1 and 2: the bar opens at one of three, so two points reach level 1
        // and four more level 2.
        Player.GainPoints(new[] { 0, 2, 6 }[level]);
        Player.Type("wait 0.1");
        Assert.StartsWith(shown + " ", Player.Shown("image " + slot));
    }

    [Fact]
    public void Crafting_AHiddenRecipeCannotBeChosen()
    {
        Player.OpenGame();
        Player.Counts.addTheNewWood(49);
        Player.Counts.addTheNewStone(100);
        // The hidden campfire slot is clicked anyway: the hand keeps the swords and no wood is
        // spent.
        Player.Type("wait 0.1", "ui campFire", "click", "wait 0.1");
        Assert.EndsWith("holdingSwords", Player.Shown("sprite Hand"));
        Assert.Equal("49", Player.Shown("text WoodCount"));
    }

    [Fact]
    public void LevelBar_NeedsOneMorePointEachLevel_AndDropsLeftovers()
    {
        Player.OpenGame();
        LevelBar level = Player.Get<LevelBar>("Level");
        // Trace: from its opening 1 of 3, one point makes 2 of 3; five more make 7, past 3, so
        // level 1 is reached and the 4 left over are dropped, 0 of 4. Four more reach level 2 at 0
        // of 5; the number text is read only after a wait.
        level.addLevel(1);
        Assert.Equal("2 of 3", Player.Shown("slider LevelBar"));
        level.addLevel(5);
        Assert.Equal("0 of 4", Player.Shown("slider LevelBar"));
        for (int i = 0; i < 3; i++)
        {
            level.addLevel(1);
        }
        Player.Type("wait 0.1");
        Assert.Equal("1", Player.Shown("text LevelNumber"));
        level.addLevel(1);
        Player.Type("wait 0.1");
        Assert.Equal("2", Player.Shown("text LevelNumber"));
        Assert.Equal("0 of 5", Player.Shown("slider LevelBar"));
    }

    [Fact]
    public void Cold_RisesByDayUpToItsMaximum_AndAnUnlitFireDoesNotWarm()
    {
        Player.OpenGame();
        // 17 of 20 is back at 20 within 18.1 s and stays there by day.
        Player.Counts.loseCold(3);
        Player.Type("wait 18.1");
        Assert.Equal("20 of 20", Player.Shown("slider Cold"));
        Player.Type("wait 12.1");
        Assert.Equal("20 of 20", Player.Shown("slider Cold"));
        // An unlit campfire beside the player leaves night cold to fall to 11 in 31 s.
        Player.Place("campFire", 50, 25);
        Player.Get<dayNight>("DayNight").time = 280;
        Player.Type("wait 31");
        Assert.Equal("11 of 20", Player.Shown("slider Cold"));
    }

    [Fact]
    public void Campfire_NeedsTwentyWoodAndTenStoneToLight()
    {
        Player.OpenGame();
        // 69 wood less the 50 for placing leaves 19, one short of lighting, so pressing e neither
        // lights nor spends.
        Player.Place("campFire", 69, 35);
        Player.Type("press e", "wait 0.1");
        Assert.EndsWith(": noFlame", Player.Shown("sprite Campfire(Clone)"));
        Assert.Equal("19", Player.Shown("text WoodCount"));
    }

    [Fact]
    public void Trap_HoldsAnAnimalOnlyWhenArmed()
    {
        Player.OpenGame();
        Player.GainPoints(6);
        Player.Place("Trap", 80, 25);
        // Unarmed, the trap lets the cat move; armed with the 30 wood left, it holds the cat
        // still.
        Vector3 start = Player.Put("Cat", 1.5f, 0.4f).transform.position;
        Player.Type("wait 1");
        Assert.NotEqual(start, GameObject.Find("Cat").transform.position);
        Player.Put("Cat", -10, -10);
        Player.Type("wait 0.1", "press e", "wait 0.1");
        start = Player.Put("Cat", 1.5f, 0.4f).transform.position;
        Player.Type("wait 1");
        Assert.Equal(start, GameObject.Find("Cat").transform.position);
    }

    [Theory]
    [InlineData("campFire", "Campfire(Clone)", 50, 25)]
    [InlineData("Trap", "Trap(Clone)", 50, 25)]
    [InlineData("Spikes", "Spike(Clone)", 25, 50)]
    public void PlacedThings_GiveTheirCostBackWhenBroken(string slot, string placed, int wood, int stone)
    {
        Player.OpenGame();
        Player.GainPoints(6);
        Player.Place(slot, wood, stone);
        Assert.Equal("0", Player.Shown("text WoodCount"));
        // Thirteen seconds of clicking break each placed thing and return exactly the wood and
        // stone it cost.
        Player.Type("click 13", "wait 0.1");
        Assert.Null(Player.Shown("sprite " + placed));
        Assert.Equal(wood.ToString(), Player.Shown("text WoodCount"));
        Assert.Equal(stone.ToString(), Player.Shown("text StoneCount"));
    }
}

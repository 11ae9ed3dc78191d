/*
 * Checks runner behaviour by driving Program.Step and looking for substrings in the last state
 * report. xUnit makes a new RunnerTests for each test, so each starts with a freshly built
 * non-ghost player with sound on unless the test rebuilds it.
 */
using UnityEngine;
using Xunit;

public class RunnerTests
{

    private PlayerController player = Program.Build(false, false);

    public RunnerTests()
    {
        // Time is static, so without this reset a clock or scale left by one test would carry into
        // the next.
        Time.time = 0;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Only the state after the last line is checked; earlier lines just set it up.
    /// </summary>
    private string Expect(string lines, params string[] parts)  //Lines split at ';'.
    {
        var state = "";
        foreach (var line in lines.Split(';'))
        {
            state = Program.Step(player, line);
        }
        // A trailing space, as in "scale 0 ", stops a part matching a longer number that begins
        // the same.
        Assert.All(parts, part => Assert.Contains(part, state));
        return state;
    }

    [Fact]
    public void RunsUntilDead()
    {
        Expect("tick 1", "runner 0: run True");
        Expect("Obstacle 0;tick 1", "runner 0: run False");
    }

    [Fact]
    public void SlidesForSlideTimeRate()
    {
        // At 0.7 seconds the slide is still inside the 0.8 slideTimeRate set by Build; the next
        // tick makes it 0.9, past it.
        Expect("tick 10;slide 0;tick 0.7", "runner 0: run False slide True tilt -60");
        Expect("tick 0.2", "runner 0: run True slide False tilt 0 ");
    }

    [Fact]
    public void NoSlideWhileOtherRunnerHints()
    {
        Expect("tick 1;Left 1;slide 0", "runner 0: run True slide False");
    }

    [Fact]
    public void SlideAnswersSwipeHint()
    {
        Expect("Swipe 1", "scale 0 ", "hint 'Slide' at (3, 1, 0)");
        Expect("slide 1", "scale 1 ", "position (0, 0, 1)", "slide True tilt -60", "hint ' ' at (3, 1, 0)");
    }

    [Fact]
    public void TurnMarkersShowHints()
    {
        Expect("Left 0", "scale 0 ", "hint 'Left' at (1, 0, 0)");
        // The Left marker left timeScale at 0, so it is put back before the second marker.
        Time.timeScale = 1;
        Expect("Right 1", "scale 0 ", "hint 'Right' at (2, 1, 0)");
    }

    [Fact]
    public void CoinIsCounted()
    {
        // One coin adds 0.1 to each of the first two meters and none to the third.
        Expect("Coin 0", "Coin :1 meters 0.1 0.1 0 ", "sounds [coin]", "active False");
    }

    [Fact]
    public void MutedCoinIsSilentAndFullMeterStays()
    {
        player = Program.Build(false, true);
        player.powerImages[0].fillAmount = 1;
        // The full first meter still reads 1, since fillAmount is clamped to 0 to 1.
        Assert.DoesNotContain("[coin]", Expect("Coin 0", "Coin :1 meters 1 0.1 0 "));
    }

    [Fact]
    public void ObstacleKills()
    {
        Expect("Obstacle 0", "dead True", "sounds [dead]");
    }

    [Fact]
    public void TrollKillsAndAttacks()
    {
        Expect("Troll 1", "dead True", "attack True");
    }

    [Fact]
    public void GhostSurvivesObstacleAndTroll()
    {
        player = Program.Build(true, false);
        Expect("Troll 0", "attack False");
        // The dead clip plays even though a ghost runner does not die.
        Expect("Obstacle 0", "dead False", "sounds [dead]");
    }

    [Fact]
    public void GlowsOnlyWhileStarPowerHeldAndFilled()
    {
        Expect("Coin 0;press;tick 1", "glow True");
        // Emptying the star meter while it is held ends the glow at the next tick, and releasing
        // keeps it off even after a coin.
        player.powerImages[0].fillAmount = 0;
        Assert.DoesNotContain("glow True", Expect("tick 1"));
        Assert.DoesNotContain("glow True", Expect("Coin 0;release;tick 1"));
    }
}

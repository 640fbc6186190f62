/*
 * Feeds Program.Main a script through a redirected console and checks what it prints: any sounds,
 * events and pushes, then one facing direction per input line.
 */
using System;
using System.IO;
using Xunit;

public class Tests
{
    private static string Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    /// <summary>
    /// One look unit turns 15 degrees (0.26 = sin 15°), and hold keeps the direction. In the last
    /// line, -1 undoes the yaw, and pitch stops at 60 degrees (0.87 = sin 60°).
    /// </summary>
    [Fact]
    public void LookTurnsWithinThePitchLimitAndHoldFreezes() => Assert.Equal(
        "(0.26, 0.00, 0.97)\n(0.26, 0.00, 0.97)\n(0.00, 0.87, 0.50)\n", Run("look 1 0\nhold 5 5\nlook -1 9"));

    [Fact]
    public void ClickHandlesEveryHitByItsTag()
    {
        var pushed = " pushed from (0.00, 2.00, 0.00) by (0.00, 1.00, -1.00)\n";
        // After look 3 0, the centre ray runs at 45 degrees through Bio (3, 0, 3) and Ball (5, 0,
        // 5). The last click aims near the screen's edge, hits nothing, and prints only the
        // direction.
        var right = "(0.71, 0.00, 0.71)\n";
        Assert.Equal("jess\nkey card found\ncatching\ngeo found\nGeo" + pushed + "(0.00, 0.00, 1.00)\n" + right
            + "yak\nbio found\nBio" + pushed + "Ball" + pushed + right + right,
            Run("click 400 300\nlook 3 0\nclick 400 300\nclick 400 599"));
    }

    [Fact]
    public void LostCardPlaysHups() => Assert.StartsWith("hups\n", Run("lost"));

    [Fact]
    public void FrustratePlaysOneOfItsClips() => Assert.Matches("^(sigh|groan)\n", Run("frustrate"));

    [Fact]
    public void ClampAngleWrapsOneTurnThenClamps() => Assert.Equal(-10F, CharacterC.ClampAngle(-370F, -60F, 60F));
}

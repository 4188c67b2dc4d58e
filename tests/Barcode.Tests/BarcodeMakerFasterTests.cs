/*
 * Runs Barcode_maker_faster over a range given as first and last JAN code and checks that it draws
 * one image per code counting upward. It adds check digits to 7- and 12-digit codes, asks about
 * each wrong check digit when the codes are full length, and stops on an unknown format or a wrong
 * digit count.
 */
using Xunit;

namespace Barcode.Tests;

public class BarcodeMakerFasterTests
{
    const string Faster = "Barcode_maker_faster";

    [Fact]
    public void RangeOf7DigitsDrawsJan8WithEachCheckDigit()
    {
        var run = Run.Start(Faster, ["JAN", "4912345", "4912347"]);

        Assert.Contains("生成完了しました。", run.Output);
        Assert.Equal(["4912345.jpg", "4912346.jpg", "4912347.jpg"], run.Images);
        // 4912346 and 4912347 sum to 57 and 60 under weights 3,1,3,1,3,1,3, giving check digits 3
        // and 0.
        Assert.Equal(["49123456", "49123463", "49123470"], run.Images.Select(run.Read));
    }

    [Fact]
    public void RangeOf12DigitsDrawsJan13()
    {
        var run = Run.Start(Faster, ["JAN", "490123456789", "490123456790"]);

        Assert.Equal(["490123456789.jpg", "490123456790.jpg"], run.Images);
        // The range steps over the carry from 789 to 790, and 490123456790 weighs to 100, so its
        // check digit is 0.
        Assert.Equal(["4901234567894", "4901234567900"], run.Images.Select(run.Read));
    }

    // the first code's check digit is right, the second's is wrong and answered Y, the third's meets the end of input
    [Theory]
    [InlineData("49123456", "49123457", "49123458")]
    [InlineData("4901234567894", "4901234567895", "4901234567896")]
    public void RangeOfFullCodesAsksAboutEachWrongCheckDigit(string right, string wrong, string end)
    {
        var run = Run.Start(Faster, ["JAN", right, end], "Y\n");

        Assert.Equal(2, run.Output.Split("(Y/N)").Length - 1);
        Assert.Equal([right + ".jpg", wrong + ".jpg"], run.Images);
        Assert.Equal(right, run.Read(right + ".jpg"));
    }

    [Fact]
    public void UnknownFileFormatStopsTheRange()
    {
        var run = Run.Start(Faster, ["JAN", "4912345", "4912347"], settings: ["FILE_FORMAT=GIF"]);

        // Split then Skip(1) leaves one piece per occurrence, so the message appears once rather
        // than once per code.
        Assert.Single(run.Output.Split("指定されたフォーマットが不明です。").Skip(1));
        Assert.DoesNotContain("生成完了しました。", run.Output);
        Assert.Empty(run.Images);
    }

    [Fact]
    public void WrongDigitCountIsTold()
    {
        var run = Run.Start(Faster, ["JAN", "491234", "4912347"]);

        Assert.Contains("JANコードは8桁または13桁です", run.Output);
        Assert.Empty(run.Images);
    }
}

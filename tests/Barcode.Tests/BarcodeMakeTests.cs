/*
 * Runs the Barcode_make exe through Run and checks what it prints and the images it leaves in
 * save/, using zbarimg to read back each barcode's digits. A 7- or 12-digit code gets its check
 * digit added. An 8- or 13-digit code with a wrong check digit is drawn only after a Y at the
 * (Y/N) question, unless CD_CHECK is off. Per-test setting.ini lines cover FILE_FORMAT, bad values
 * and a missing file.
 */
using System.Reflection;
using Xunit;

namespace Barcode.Tests;

public class BarcodeMakeTests
{
    const string Make = "Barcode_make";

    [Theory]
    [InlineData("4912345", "49123456")]
    [InlineData("49123456", "49123456")]
    [InlineData("490123456789", "4901234567894")]
    [InlineData("4901234567894", "4901234567894")]
    public void JanDrawsTheCodeWithItsCheckDigit(string code, string digits)
    {
        var run = Run.Start(Make, ["JAN", code]);

        Assert.DoesNotContain("(Y/N)", run.Output);
        // The image is named after the code as typed, yet it holds 49123456 for 4912345: weights
        // 3,1,3,1,3,1,3 give 12+9+3+2+9+4+15=54, and 10 minus 4 is 6.
        Assert.Equal([code + ".jpg"], run.Images);
        Assert.Equal(digits, run.Read(code + ".jpg"));
    }

    [Fact]
    public void WrongCheckDigitIsAskedAboutWhenCdCheckIsOn()
    {
        // 49123457 ends in 7 where 6 is right, so the question is asked, and N saves nothing.
        var no = Run.Start(Make, ["JAN", "49123457"], "N\n");
        Assert.Contains("出力しますか？(Y/N)", no.Output);
        Assert.Empty(no.Images);

        // With no input, end of input is met at the question, which also saves nothing.
        var endOfInput = Run.Start(Make, ["JAN", "49123457"]);
        Assert.Contains("出力しますか？(Y/N)", endOfInput.Output);
        Assert.Empty(endOfInput.Images);

        // 4901234567890 should end in 4; x brings the question a second time before Y saves the
        // image.
        var yes = Run.Start(Make, ["JAN", "4901234567890"], "x\nY\n");
        // Splitting on the marker gives one more piece than it occurs.
        Assert.Equal(2, yes.Output.Split("(Y/N)").Length - 1);
        Assert.Equal(["4901234567890.jpg"], yes.Images);

        // With CD_CHECK=false the wrong-digit code is saved without asking.
        var off = Run.Start(Make, ["JAN", "49123457"], settings: ["CD_CHECK=false"]);
        Assert.DoesNotContain("(Y/N)", off.Output);
        Assert.Equal(["49123457.jpg"], off.Images);
    }

    [Theory]
    [InlineData("PNG", "4912345", "4912345.png", "49123456")]
    [InlineData("BMP", "490123456789", "490123456789.bmp", "4901234567894")]
    public void FileFormatChoosesTheImageType(string format, string code, string file, string digits)
    {
        var run = Run.Start(Make, ["JAN", code], settings: ["FILE_FORMAT=" + format]);

        Assert.Equal([file], run.Images);
        Assert.Equal(digits, run.Read(file));
    }

    [Fact]
    public void UnknownFileFormatWritesNoImage()
    {
        var run = Run.Start(Make, ["JAN", "4912345"], settings: ["FILE_FORMAT=GIF"]);

        Assert.Contains("指定されたフォーマットが不明です。", run.Output);
        Assert.Empty(run.Images);
    }

    [Theory]
    [InlineData(Make, "", "setting.iniが見つかりません")]
    [InlineData(Make, "JAN8_PIXEL=abc", "setting.iniファイルの内容が不正です:JAN8_PIXEL")]
    [InlineData(Make, "CD_CHECK=maybe", "setting.iniファイルの内容が不正です:CD_CHECK")]
    [InlineData("Barcode_maker_faster", "", "setting.iniが見つかりません")]
    [InlineData("Barcode_maker_faster", "JAN13_PIXEL=abc", "setting.iniファイルの内容が不正です:JAN13_PIXEL")]
    public void MissingOrBadSettingStops(string program, string setting, string message)
    {
        // The faster exe needs a first and last code, while Barcode_make with two codes fails on
        // its arguments instead.
        string[] args = program == Make ? ["JAN", "4912345"] : ["JAN", "4912345", "4912346"];
        // An empty setting writes no setting.ini at all.
        var run = Run.Start(program, args, settings: [setting], withIni: setting != "");

        Assert.Contains(message, run.Output);
        Assert.Empty(run.Images);
    }

    [Theory]
    [InlineData("JANコードは8桁または13桁です", "JAN", "491234")]
    [InlineData("入力された値が数字ではないか", "JAN", "49A2345")]
    [InlineData("引数が異常です", "JAN", "4912345", "4912346")]
    [InlineData("このソフトウェアを動作させるには適切な引数が必要です")]
    public void InputMistakesAreToldAndDrawNothing(string message, params string[] args)
    {
        // The last case passes no arguments through the empty params array.
        var run = Run.Start(Make, args);

        Assert.Contains(message, run.Output);
        Assert.Empty(run.Images);
    }

    [Theory]
    [InlineData(Make)]
    [InlineData("Barcode_maker_faster")]
    public void VersionPrintsTheExesVersion(string program)
    {
        var run = Run.Start(program, ["version"]);

        // The printed text, trimmed, must match the assembly version of the built exe.
        Assert.Equal(AssemblyName.GetAssemblyName(Run.Exe(program)).Version!.ToString(), run.Output.Trim());
    }
}

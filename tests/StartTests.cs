using System;
using System.IO;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void S1_StartPrintsTheTextsOfTheView()
    {
        SaveManager.Instance.SaveHonor(1234);
        var output = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, Example.Program.Main(new[] { "MoneyActivity/wealthActivity", "3" })); }
        finally { Console.SetOut(old); }
        Assert.Contains("wealthActivity(Clone)/growUpCanvas/moneyBoard/shengyuBG/shengyu: " + MoneyActivityConst.str4 + PlayerDataManager.GetInstance().Diamonds, output.ToString());
        // The start read the saved honor back, as the game's launch does, so a grant adds to it.
        CurrencyManager.Instance.AddHonor(30, 0);
        Assert.Equal(1264f, SaveManager.Instance.GetHonor());
        Assert.Equal(1, Example.Program.Main(new[] { "PopUI/NoSuchView", "1" }));
    }
}

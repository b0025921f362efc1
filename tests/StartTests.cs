using System;
using System.IO;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void S1_StartPrintsTheTextsOfTheView()
    {
        var output = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, Example.Program.Main(new[] { "PopUI/FirstBuyDiamond", "3" })); }
        finally { Console.SetOut(old); }
        Assert.Contains("FirstBuyDiamond(Clone)/title: First purchase: double diamonds", output.ToString());
        Assert.Equal(1, Example.Program.Main(new[] { "PopUI/NoSuchView", "1" }));
    }
}

using UnityEngine;
using Xunit;

public class ShopTests : EngineTest
{
    [Fact]
    public void P7_FirstBuyCloseRemovesThePopupAtTheEndOfTheFrame()
    {
        GameObject popup = Open("PopUI/FirstBuyDiamond");
        Transform title = popup.transform.Find("title");
        popup.GetComponent<FirstBuyDiamond>().Close();
        Assert.True(popup != null);
        UnityHost.Step();
        Assert.True(popup == null);
        Assert.True(title == null);
        Assert.Null(GameObject.Find("FirstBuyDiamond(Clone)"));
    }
}

/*
 * Tests the weapon screens against a fixed loadout. The constructor swaps in two owned guns and
 * three equip slots. Dispose puts the saved lists back and resets WeaponDataManager's selection,
 * so later tests see the state from before. Helpers open the star-up board for M4A1 and read which
 * of its star images show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WeaponBoardTests : EngineTest, IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so these hold the game's own lists for
    /// Dispose to restore.
    /// </summary>
    readonly List<GunData> m_guns = GunDataManager.Instance.m_guns;
    readonly EquipWeapon[] m_equipped = PlayerDataManager.GetInstance().P_weaponData;

    public WeaponBoardTests()
    {
        // Owned: M4A1 at its highest star (equipped) and SVD at star 1. The sniper slot holds the SVD.
        GunDataManager.Instance.m_guns = new List<GunData> { new GunData { UniqueID = 1, WeaponID = 1101, WeaponStar = 5 }, new GunData { UniqueID = 2, WeaponID = 1207, WeaponStar = 1 } };
        // Slots hold 1101050 and 1207050; the third slot is empty.
        PlayerDataManager.GetInstance().P_weaponData = new[] { new EquipWeapon { m_UniqueID = 1, m_weaponID = 1101050 }, new EquipWeapon { m_UniqueID = 2, m_weaponID = 1207050 }, new EquipWeapon() };
    }

    /// <summary>
    /// new hides EngineTest's Dispose. Because this class names IDisposable itself, the interface
    /// call lands here. base.Dispose runs last, after the restore.
    /// </summary>
    public new void Dispose()
    {
        GunDataManager.Instance.m_guns = m_guns;
        PlayerDataManager.GetInstance().P_weaponData = m_equipped;
        WeaponDataManager.instance.m_showAllWeapon = false;
        // Resets both selection fields that U9 changes.
        WeaponDataManager.instance.m_currentWeaponType = WeaponDataManager.instance.m_currentWeaponIndex = 0;
        base.Dispose();
    }

    static string Txt(Transform t, string path) { return t.Find(path).GetComponent<Text>().text; }
    static bool On(Transform t, string path) { return t.Find(path).gameObject.activeSelf; }

    /// <summary>
    /// Opens the star-up board for M4A1 at the given star, using the "1101_5" data, and returns the
    /// panel the asserts read.
    /// </summary>
    static Transform Synthetic(int star, int type, out GameObject board)
    {
        board = Open("WeaponUI/weaponSyntheticBoard");
        var info = new WeaponInif { m_ID = 1101, m_Name = "M4A1", m_StarNum = star, m_curdata = WeaponDataManager.instance.GetWeaponData("1101_5") };
        board.GetComponent<weaponSyntheticBoard>().initStart(info, type);
        return board.transform.Find("CurUi/Panel");
    }

    /// <summary>
    /// For each of the first ten star images that is active, records its child count; inactive
    /// images are skipped. So four empty slots and one filled slot read 0,0,0,0,1.
    /// </summary>
    static List<int> Stars(Transform panel)
    {
        var shown = new List<int>();
        for (int i = 0; i < 10; i++) if (On(panel, "start/Image" + i)) shown.Add(panel.Find("start/Image" + i).childCount);
        return shown;
    }

    [Fact]
    public void U7_StarUpBoardComparesTheNextStarAndConfirmCloses()
    {
        GameObject board;
        // Star 4 with type 2 compares against the next star. The stat shows 50 going to 60 and 10%
        // going to 12.5%, with the next values coloured.
        Transform panel = Synthetic(4, 2, out board);
        Assert.Equal("M4A1", Txt(panel, "name"));
        Assert.Equal(new[] { 0, 0, 0, 0, 1 }, Stars(panel));
        Assert.Equal("weapon_text2", panel.Find("tag").GetComponent<Image>().sprite.name);
        Assert.Equal("wpn_1101", panel.Find("Ico").GetComponent<Image>().sprite.name);
        Assert.Equal("50", Txt(panel, "attribute/GridLayout/itme1/attribute"));
        Assert.Equal(">>  <color=#ffd148>60</color>", Txt(panel, "attribute/GridLayout/itme1/attributeEnd"));
        Assert.Equal("10.00%", Txt(panel, "attribute/GridLayout/itme3/attribute"));
        Assert.Equal(">>  <color=#ffd148>12.50%</color>", Txt(panel, "attribute/GridLayout/itme3/attributeEnd"));
        // After the click the board already compares equal to null, with no frame step.
        panel.Find("confirmButton").GetComponent<Button>().OnPointerClick(new PointerEventData());
        Assert.True(board == null);

        // Type 1 shows the current star's stats with nothing to compare.
        panel = Synthetic(5, 1, out board);
        // Star 5 with type 1: all five slots hold a child and the stat reads 60.
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, Stars(panel));
        Assert.Equal("weapon_text1", panel.Find("tag").GetComponent<Image>().sprite.name);
        Assert.Equal("60", Txt(panel, "attribute/GridLayout/itme1/attribute"));
        Assert.False(On(panel, "attribute/GridLayout/itme1/attributeEnd"));
    }

    [Fact]
    public void U8_WeaponCellShowsItsStateAndClickSelectsAndTurns()
    {
        GameObject canvas = Open("WeaponUI/WeaponCanvas");
        // One step lets the canvas build its weapon cells.
        UnityHost.Step();
        weaponsItem[] items = canvas.GetComponentsInChildren<weaponsItem>();
        // The equipped M4A1 reads equipped, has state 2 and no UpIdentify. 1106 isn't owned, so it
        // shows the price 280 on diamond and yellow backgrounds with state 0.
        items[0].CreateItem(1101, 11);
        items[1].CreateItem(1106, 12);
        Assert.Equal(new[] { "已装备", "280" }, new[] { Txt(items[0].transform, "state/state"), Txt(items[1].transform, "state/state") });
        Assert.Equal(new[] { 2, 0 }, new[] { (int)items[0].weaponItemState, (int)items[1].weaponItemState });
        Assert.True(On(items[1].transform, "state/diamond") && On(items[1].transform, "state/bgyellow"));
        Assert.False(On(items[0].transform, "UpIdentify"));
        Assert.Equal("M4A1", Txt(items[0].transform, "name/name"));

        // Clicking first then second leaves only the second highlighted. PanelChangeWep takes its
        // second argument (12) and the canvas takes its weapon (1106).
        items[0].transform.Find("touch").GetComponent<Button>().OnPointerClick(new PointerEventData());
        items[1].transform.Find("touch").GetComponent<Button>().OnPointerClick(new PointerEventData());
        Assert.Equal(new[] { false, true }, new[] { On(items[0].transform, "highlighted"), On(items[1].transform, "highlighted") });
        Assert.Equal(12, canvas.GetComponentInChildren<PanelChangeWep>().m_selectedId);
        Assert.Equal(1106, canvas.GetComponent<WeaponCanvasUI>().m_curWeaponID);

        // Owned but not in a slot: it offers to equip; not owned and not sold: gray, no price.
        PlayerDataManager.GetInstance().P_weaponData[1].m_weaponID = 0;
        // With its slot cleared, the owned SVD offers equip: state 1 on the blue background.
        items[2].CreateItem(1207, 13);
        Assert.True(Txt(items[2].transform, "state/state") == "装备" && (int)items[2].weaponItemState == 1 && On(items[2].transform, "state/bgblue"));
        GunDataManager.Instance.m_guns.RemoveAt(1);
        items[3].CreateItem(1207, 14);
        Assert.True(Txt(items[3].transform, "state/state") == "未拥有" && On(items[3].transform, "state/bggray") && !On(items[3].transform, "state/diamond"));
    }

    [Fact]
    public void U9_CategoryTabMovesTheHighlightAndGoesToTheEquippedWeapon()
    {
        // Records GUIDE_FINISH ids; the finally removes the handler even when an assert fails.
        var guides = new List<int>();
        vp_GlobalCallback<int> guide = id => guides.Add(id);
        vp_GlobalEvent<int>.Register("GUIDE_FINISH", guide);
        try
        {
            Transform tabs = Open("WeaponUI/WeaponCanvas").transform.Find("TypePanel");
            // Only ImageWep2's upgrade marker shows: the SVD at star 1 can still rise, while M4A1
            // is already at its highest star.
            Assert.Equal(new[] { false, true, false }, new[] { On(tabs, "ImageWep1/UpIdentify"), On(tabs, "ImageWep2/UpIdentify"), On(tabs, "ImageWep4/UpIdentify") });
            // Pressing tab 2 sets type 1 and index 6, moves ImageWep11 to (0, 8, 0) and sends
            // guide id 57.
            tabs.Find("ImageWep2").GetComponent<WeaponchangeType>().OnPointerDown(new PointerEventData());
            Assert.Equal(1, WeaponDataManager.instance.m_currentWeaponType);
            Assert.Equal(6, WeaponDataManager.instance.m_currentWeaponIndex);
            Assert.Equal(new Vector3(0, 8, 0), tabs.Find("ImageWep11").localPosition);
            Assert.Equal(new[] { 57 }, guides);

            // The all tab; a category with no weapon shows its lock, which fades after 2 s.
            tabs.Find("ImageWep0").GetComponent<WeaponchangeType>().OnPointerDown(new PointerEventData());
            // ImageWep0 turns on show-all. ImageWep4 then enables the ImageMachineGun lock, which
            // is disabled again after 105 frames.
            Assert.True(WeaponDataManager.instance.m_showAllWeapon);
            Image locked = tabs.Find("ImageMachineGun").GetComponent<Image>();
            tabs.Find("ImageWep4").GetComponent<WeaponchangeType>().OnPointerDown(new PointerEventData());
            Assert.True(locked.enabled);
            UnityHost.RunFrames(105);
            Assert.False(locked.enabled);
            // A star-up to the highest star takes the highlight off.
            GunDataManager.Instance.m_guns[1].WeaponStar = 5;
            // PLAYERDATACHANGE makes the tabs read the raised star again.
            vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
            Assert.False(On(tabs, "ImageWep2/UpIdentify"));
        }
        finally { vp_GlobalEvent<int>.Unregister("GUIDE_FINISH", guide); }
    }

    [Fact]
    public void U10_LevelUpEffectIsHiddenWhenTheButtonShows()
    {
        Transform canvas = Open("WeaponUI/WeaponCanvas").transform;
        // The effect starts off. Turning the button off and on hides it again, even after it was
        // switched on in between.
        GameObject button = canvas.Find("levelUpButton").gameObject, effect = canvas.Find("levelUpButton/effect").gameObject;
        Assert.False(effect.activeSelf);
        effect.SetActive(true);
        button.SetActive(false);
        button.SetActive(true);
        Assert.False(effect.activeSelf);
    }
}

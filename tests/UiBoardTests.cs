/*
 * Opens UI prefabs and checks what their texts, images and active flags show after the calls a
 * screen receives. The screens covered are the attendance window under a controllable server
 * clock, the level info boards, the division reward board, the PVP end board and the PVP rows. The
 * attendance test carries one set of saved check-in data across several days and months, so each
 * of its asserts depends on the steps before it. The other tests set up their own objects.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiBoardTests : EngineTest
{
    /// <summary>
    /// A wrong path makes Find return null, and the call then fails with a null reference.
    /// </summary>
    static Text TextAt(Transform root, string path) { return root.Find(path).GetComponent<Text>(); }

    // Opens the attendance window and waits for the server's month to show.
    static GameObject ShowMonth(int month)
    {
        // TryShow asks for the server's time. Pump waits until the month title shows the expected
        // month.
        GameObject canvas = Open("Attendance/AttendanceCanvas");
        canvas.transform.Find("board/leftBoard/month").GetComponent<AttendanceMonth>().TryShow();
        Pump(() => TextAt(canvas.transform, "board/leftBoard/monthTitle/monnthNumText").text == month.ToString());
        return canvas;
    }

    [Fact]
    public void U1_AttendanceBuildsTheMonthAndChecksInOncePerDay()
    {
        using (GameServer server = GameServer.Start())
        {
            // A 31-day month builds 31 day items, and the first item's reward reads x1000.
            server.Clock = new DateTime(2026, 3, 10, 9, 0, 0);
            GameObject canvas = ShowMonth(3);
            Transform left = canvas.transform.Find("board/leftBoard");
            Assert.Equal(31, left.Find("month/scroll").childCount);
            Assert.Equal("x1000", TextAt(left, "month/scroll/attItem_1/num").text);

            // The first check-in adds 1000 gold, sets the month count to 1, marks item 1 finished,
            // saves the server date as the last check-in and disables the button.
            int gold = PlayerDataManager.GetInstance().GoldMoney;
            Button check = left.Find("monthBtm/Button").GetComponent<Button>();
            check.onClick.Invoke();
            Assert.Equal(gold + 1000, (int)PlayerDataManager.GetInstance().GoldMoney);
            Assert.Equal(1, SaveManager.Instance.GetAttendanceMonthDay());
            Assert.Equal("1", TextAt(left, "monthTitle/monthText").text);
            Assert.True(left.Find("month/scroll/attItem_1/finish").gameObject.activeSelf);
            Assert.Equal(new[] { 2026, 3, 10 }, new[] { SaveManager.Instance.GetLastYear(), SaveManager.Instance.GetLastMonth(), SaveManager.Instance.GetLastDays() });
            Assert.False(check.interactable);
            // A second click, through the label's own button, changes neither the count nor the
            // gold.
            left.Find("monthBtm/Button/Text").GetComponent<Button>().onClick.Invoke();
            Assert.Equal(1, SaveManager.Instance.GetAttendanceMonthDay());
            Assert.Equal(gold + 1000, (int)PlayerDataManager.GetInstance().GoldMoney);
            // After 1.6 s the checkText message is hidden.
            UnityHost.RunFor(1.6f);
            Assert.False(canvas.transform.Find("checkText").gameObject.activeSelf);
            canvas.transform.Find("board/closeButton").GetComponent<Button>().onClick.Invoke();
            Assert.False(canvas.activeSelf);

            // A new window's check-in before the server's time arrives grants nothing.
            Open("Attendance/AttendanceCanvas").transform.Find("board/leftBoard/monthBtm/Button").GetComponent<Button>().onClick.Invoke();
            // The fresh window was clicked before any server reply, so count, last day and gold
            // all stay as they were.
            Assert.True(SaveManager.Instance.GetAttendanceMonthDay() == 1 && SaveManager.Instance.GetLastDays() == 10 && PlayerDataManager.GetInstance().GoldMoney == gold + 1000);

            // The window reopened the next day takes that day's check-in.
            server.Clock = new DateTime(2026, 3, 11, 9, 0, 0);
            // With the clock on the next day, reactivating and showing again re-enables the
            // button; Pump waits for that.
            canvas.SetActive(true);
            left.Find("month").GetComponent<AttendanceMonth>().TryShow();
            Pump(() => check.interactable);
            check.onClick.Invoke();
            Assert.Equal(2, SaveManager.Instance.GetAttendanceMonthDay());

            // The saved count and its marks show once the month shows.
            PlayerPrefs.SetInt("attendanceMonthDays", 4);
            // The saved count was overridden to 4 before this show. Both boards read 4; the 3-day
            // award shows got and the 7-day one doesn't.
            canvas = ShowMonth(3);
            left = canvas.transform.Find("board/leftBoard");
            Transform right = canvas.transform.Find("board/rightBoard/scollAdd/allAddAward");
            Assert.True(TextAt(left, "monthTitle/monthText").text == "4" && TextAt(right, "dayText").text == "4" && right.Find("awards/3/got").gameObject.activeSelf && !right.Find("awards/7/got").gameObject.activeSelf);

            // A new month counts from 0 again; its third check-in marks the 3-day award got.
            for (int day = 2; day <= 4; day++)
            {
                // Each pass opens a new window for one day of the next month. The counts shown
                // before each click are 0, 1 and 2.
                server.Clock = new DateTime(2026, 4, day, 9, 0, 0);
                canvas = ShowMonth(4);
                left = canvas.transform.Find("board/leftBoard");
                right = canvas.transform.Find("board/rightBoard/scollAdd/allAddAward");
                Assert.Equal((day - 2).ToString(), TextAt(left, "monthTitle/monthText").text);
                Assert.Equal((day - 2).ToString(), TextAt(right, "dayText").text);
                Assert.False(right.Find("awards/3/got").gameObject.activeSelf);
                left.Find("monthBtm/Button").GetComponent<Button>().onClick.Invoke();
            }
            // The next month has 30 day items. After its three check-ins the right board reads 3
            // with the 3-day award got.
            Assert.Equal(30, left.Find("month/scroll").childCount);
            Assert.True(TextAt(right, "dayText").text == "3" && right.Find("awards/3/got").gameObject.activeSelf);

            // The same month a year later counts from 0 again.
            server.Clock = new DateTime(2027, 4, 5, 9, 0, 0);
            // A check-in saved for the same month number a year earlier doesn't carry over.
            Assert.Equal("0", TextAt(ShowMonth(4).transform, "board/leftBoard/monthTitle/monthText").text);
        }

        // With the time server down, the error popup's button closes it and the window.
        GameObject down = Open("Attendance/AttendanceCanvas");
        // The using has ended, so no server answers, and TryShow ends in the e_NetError pop.
        down.transform.Find("board/leftBoard/month").GetComponent<AttendanceMonth>().TryShow();
        Pump(() => PopUiManager.GetInstance().CurPop != null);
        Assert.Equal("e_NetError(Clone)", PopUiManager.GetInstance().CurPop.name);
        PopUiManager.GetInstance().CurPop.transform.Find("button").GetComponent<Button>().onClick.Invoke();
        Assert.True(PopUiManager.GetInstance().CurPop == null && !down.activeSelf);
    }

    [Fact]
    public void U2_LevelInfoBoardFillsAndItsGiftFollowsPayments()
    {
        // The first three Superman kinds are marked bought; the gift button still shows below.
        BuyCallBackManager sdk = new GameObject(SdkManager.CALLBACK_OBJECT).AddComponent<BuyCallBackManager>();
        for (int i = 0; i < 3; i++) BuyManager.GetInstance().SetBought(PopGiftManager.Superman[i]);
        GameObject canvas = Open("Adventure/AdventureInfoCanvas");
        Transform board = canvas.transform.Find("panel/AdventureInfoBoard");
        // REFRESH_LEVEL_INFOBOARD with level 3 and no object fills the title and description from
        // level 3's table row.
        vp_GlobalEvent<int, GameObject>.Send(EventName.REFRESH_LEVEL_INFOBOARD, 3, null);
        Assert.Equal(level.Instance().getById("3", "name"), TextAt(board, "Title").text);
        Assert.Equal(level.Instance().getById("3", "describe"), TextAt(board, "Des/Text").text);
        Assert.Equal("普通模式：限时内完成任务", TextAt(board, "ModeDes/Text").text);

        GameObject gift = board.Find("supermanbutteon").gameObject;
        Assert.True(gift.activeSelf);
        // Clicking the gift and stepping a frame doesn't hide it; only the paid result below does.
        gift.GetComponent<Button>().onClick.Invoke();
        UnityHost.Step();
        Assert.True(gift.activeSelf);
        sdk.PayResultSucceed("41|015|6|1");
        Assert.False(gift.activeSelf);

        // The close click reads these MainFunc menus. With them set, closing hides the board and
        // moves planeDistance from 30 to 100.
        MainFunc.m_adventureMenu = MainFunc.m_currentMenu = canvas;
        canvas.GetComponent<Canvas>().planeDistance = 30;
        board.Find("CloseButton").GetComponent<Button>().onClick.Invoke();
        Assert.False(board.gameObject.activeSelf);
        Assert.Equal(100f, canvas.GetComponent<Canvas>().planeDistance);
    }

    [Fact]
    public void U3_LevelDetailsShowLockedAndUnlockedLevels()
    {
        Transform ui = Open("Adventure/AdventureInfoUI").transform;
        AdventureInfoUI info = ui.GetComponent<AdventureInfoUI>();
        // RefreshInfo(3, true, 2) gives the locked view: lockInfo on, battleStart off, plus the
        // chapter title and unlock tip. RefreshInfo(1, false, 1) gives the unlocked view with its
        // missions and rewards.
        info.RefreshInfo(3, true, 2);
        Assert.True(ui.Find("lockInfo").gameObject.activeSelf);
        Assert.False(ui.Find("battleStart").gameObject.activeSelf);
        Assert.Equal("第二章 港口风云", TextAt(ui, "Title/info_text").text);
        Assert.Equal("通关第一章全部关卡\n即可解锁", TextAt(ui, "lockInfo/lock_tips").text);

        info.RefreshInfo(1, false, 1);
        Assert.False(ui.Find("lockInfo").gameObject.activeSelf);
        Assert.Equal("消灭所有敌人", TextAt(ui, "unlockInfo/target/missionOne/missionTextOne").text);
        Assert.Equal("爆头5个敌人", TextAt(ui, "unlockInfo/target/missionTwo/missionTextTwo").text);
        Assert.Equal("500", TextAt(ui, "unlockInfo/award/coinBoard/coinNumber").text);
        Assert.Equal("100", TextAt(ui, "unlockInfo/award/expBoard/expNumber").text);
        // REFRESH_LEVEL fills the title again from level 2's table row.
        vp_GlobalEvent<ObscuredInt>.Send(EventName.REFRESH_LEVEL, 2);
        Assert.Equal(level.Instance().getById("2", "name"), TextAt(ui, "Title/info_text").text);

        GameObject mysterious = ui.Find("unlockInfo/Mysterious").gameObject;
        Assert.True(mysterious.activeSelf);
        // The click pauses the game (timeScale 0) and sets POP_PLACE to ITEM_LEVEL. ResumeGame at
        // the end restores time scale for later tests.
        float timeScale = Time.timeScale;
        mysterious.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(DataReportManager.EN_ITEMSOURCE.ITEM_LEVEL, DataReportManager.instance.POP_PLACE);
        PauseGameManager.Instance().ResumeGame();
    }

    [Fact]
    public void U4_AdvancedBoardShowsAndGrantsTheDivisionRewards()
    {
        Transform board = Open("PVP/pvpAdvancedBoard").transform;
        int gold = PlayerDataManager.GetInstance().GoldMoney, diamonds = PlayerDataManager.GetInstance().Diamonds;
        // InitScore(150, 0) shows the bronze 4 division with the confirm label and grants the two
        // listed rewards at once: 1200 gold and 10 diamonds.
        board.GetComponent<pvpAdvancedBoard>().InitScore(150, 0);
        Assert.Equal("青铜4", TextAt(board, "DanText").text);
        Assert.Equal("确认", TextAt(board, "confirmButton/Text").text);
        Assert.Equal("Bronze_Division_Logo", board.Find("Ico").GetComponent<Image>().sprite.name);
        Transform grid = board.Find("ScrollRect/GridLayout");
        Assert.Equal(2, grid.childCount);
        Assert.Equal("x1200", TextAt(grid, "AdvancedRewardItems0/num").text);
        Assert.Equal("item_102", grid.Find("AdvancedRewardItems1/Ico").GetComponent<Image>().sprite.name);
        Assert.Equal(gold + 1200, (int)PlayerDataManager.GetInstance().GoldMoney);
        Assert.Equal(diamonds + 10, (int)PlayerDataManager.GetInstance().Diamonds);

        // A second argument of 1 shows the claim label, hides bg and lists other amounts, with
        // x250 in the first cell.
        board.GetComponent<pvpAdvancedBoard>().InitScore(150, 1);
        Assert.Equal("领取", TextAt(board, "confirmButton/Text").text);
        Assert.False(board.Find("bg").gameObject.activeSelf);
        Assert.Equal(2, grid.childCount);
        Assert.Equal("x250", TextAt(grid, "AdvancedRewardItems0/num").text);
        // Confirm hides the board.
        board.Find("confirmButton").GetComponent<Button>().onClick.Invoke();
        Assert.False(board.gameObject.activeSelf);
    }

    [Fact]
    public void U5_EndBoardShowsTheResultThenTheVictoryUi()
    {
        var scene = new GameObject("SceneUI");
        var result = new GameObject("resultSucess");
        result.transform.SetParent(new GameObject("Canvas").transform);
        result.transform.parent.SetParent(scene.transform);
        // The end board reaches the result panel through EnemyBornManager.m_sceneUI, under
        // Canvas/resultSucess.
        new GameObject("EnemyBornManager").AddComponent<EnemyBornManager>().m_sceneUI = scene;
        GameObject board = Open("PVP/PvpEndBoard");
        // Init(false, 0) shows Fail. The board is still open at 1.9 s; by 2.1 s it is closed and
        // pvp_victoryUi sits under resultSucess.
        board.GetComponent<PvpEndBoard>().Init(false, 0);
        Assert.True(board.transform.Find("Fail").gameObject.activeSelf);
        Assert.False(board.transform.Find("Success").gameObject.activeSelf);
        UnityHost.RunFor(1.9f);
        Assert.True(board.activeSelf);
        UnityHost.RunFor(0.2f);
        Assert.False(board.activeSelf);
        Assert.NotNull(result.transform.Find("pvp_victoryUi"));
    }

    [Fact]
    public void U6_PvpRowsShowRankRewardAndVictoryItems()
    {
        Transform rank = Open("PVP/PvpActiveRankItem").transform;
        // A score of 720 shows the silver 4 title.
        rank.GetComponent<PvpActiveRankItem>().ShowUpdate(new bj.RankInfo { name = "Falcon", score = 720, rank = 3 });
        Assert.Equal(new[] { "Falcon", "720", "3", "白银4" }, new[] { TextAt(rank, "nameText").text, TextAt(rank, "scoreText").text, TextAt(rank, "rankText").text, TextAt(rank, "titleText").text });

        Transform reward = Open("PVP/PvpActivityRewardItem").transform;
        // The count shows as "X" plus the number; the icon sprite is named "item_" plus the id.
        reward.GetComponent<PvpActivityRewardItemCtr>().RenderItem(new bj.GoodsInfo { id = 401, num = 5 });
        Assert.Equal("X5", TextAt(reward, "Count").text);
        Assert.Equal("item_401", reward.Find("Image").GetComponent<Image>().sprite.name);

        Transform victory = Open("PVP/PvpVictoryItem").transform;
        // Item 402 with a count of 3 shows its name and "x3".
        victory.GetComponent<PvpVictoryItem>().init(402, 3);
        Assert.Equal(new[] { "火箭弹", "x3" }, new[] { TextAt(victory, "Name").text, TextAt(victory, "Num").text });
        Assert.Equal("item_402", victory.Find("Icon").GetComponent<Image>().sprite.name);
    }
}

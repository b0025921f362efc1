/*
 * Fills a level detail panel in one of two layouts. For a locked level it shows the chapter's name
 * and unlock hint from the chapter table; for an unlocked level it shows the level's name,
 * description, three mission texts and two reward values. The unlocked refresh also runs when the
 * REFRESH_LEVEL global event fires while the panel is enabled. RefreshStar chooses which of the
 * three mission stars are lit by merging per-level flags stored in PlayerPrefs with missions just
 * finished, then writes the merged flags back. The current level is held in an obscured int and
 * cast back to int wherever it is used.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class AdventureInfoUI : MonoBehaviour {

    // 标题
    private Text m_infoText;
    private Text m_desText;

    // 任务
    private Text m_targetTextOne;
    private Text m_targetTextTwo;
    private Text m_targetTextThree;

    // 任务星星
    private GameObject[] m_targetStar;

    //经验奖励
    private Text m_expValue;

    //金币奖励
    private Text m_coinValue;
    
    //游戏开始按钮
    private GameObject m_lockInfo;
    private GameObject m_unLockInfo;
    private GameObject m_lockButton;
    private GameObject m_startButton;
    private GameObject m_infoLockTips;

    private Button m_mysterious;

    private ObscuredBool m_MysteriousStatus = true;

    /// <summary>
    /// The last level shown. The Refresh helpers read this field instead of taking a parameter, so
    /// it must be set before they run.
    /// </summary>
    private ObscuredInt m_levelNum = 0;

    void Awake()
    {
        m_infoText = transform.Find("Title/info_text").GetComponent(typeof(Text)) as Text;
        m_desText = transform.Find("Des").GetComponent(typeof(Text)) as Text;
        m_targetTextOne = transform.Find("unlockInfo/target/missionOne/missionTextOne").GetComponent(typeof(Text)) as Text;
        m_targetTextTwo = transform.Find("unlockInfo/target/missionTwo/missionTextTwo").GetComponent(typeof(Text)) as Text;
        m_targetTextThree = transform.Find("unlockInfo/target/missionThree/missionTextThree").GetComponent(typeof(Text)) as Text;
        m_expValue = transform.Find("unlockInfo/award/coinBoard/coinNumber").GetComponent(typeof(Text)) as Text;
        m_coinValue = transform.Find("unlockInfo/award/expBoard/expNumber").GetComponent(typeof(Text)) as Text;
        m_lockInfo = transform.Find("lockInfo").gameObject;
        m_unLockInfo = transform.Find("unlockInfo").gameObject;
        m_lockButton = transform.Find("ImageLock").gameObject;
        m_startButton = transform.Find("battleStart").gameObject;
        m_infoLockTips = transform.Find("lockInfo/lock_tips").gameObject;

        // The array is sized by MaxMissionNum but filled from three fixed child paths, so the
        // array and the hierarchy both assume three missions.
        m_targetStar = new GameObject[AdventureUIManager.MaxMissionNum];
        m_targetStar[0] = transform.Find("unlockInfo/target/missionOne/missionIcon").gameObject;
        m_targetStar[1] = transform.Find("unlockInfo/target/missionTwo/missionIcon").gameObject;
        m_targetStar[2] = transform.Find("unlockInfo/target/missionThree/missionIcon").gameObject;

        m_mysterious = transform.Find("unlockInfo/Mysterious").GetComponent(typeof(Button)) as Button;
    }

    void OnEnable()
    {
        // Registration here pairs with the removal in OnDisable, so the click listener and the
        // event handler exist only while the panel is enabled.
        m_mysterious.onClick.AddListener(ShowMysterious);
        m_mysterious.gameObject.SetActive(PopGiftManager.Combination(PopGiftManager.Mysterious));
        vp_GlobalEvent<ObscuredInt>.Register(EventName.REFRESH_LEVEL, RefreshInfo);
    }

    void OnDisable()
    {
        m_mysterious.onClick.RemoveAllListeners();
        vp_GlobalEvent<ObscuredInt>.Unregister(EventName.REFRESH_LEVEL, RefreshInfo);
    }

    // 数据刷新
    public void RefreshInfo(ObscuredInt levelNum, ObscuredBool isLock, ObscuredInt chapterIndex)
    {
        // Allows a call before Awake has run; a null text field shows that the child lookups have
        // not been done yet.
        if (null == m_infoText)
        {
            Awake();
        }

        ShowLockState(levelNum, isLock, chapterIndex);
    }

    private void ShowLockState(ObscuredInt levelNum, ObscuredBool isLock, ObscuredInt chapterIndex)
    {
        m_levelNum = levelNum;
        // The locked and unlocked groups and buttons are switched in opposite pairs, so only one
        // layout is visible at a time.
        m_lockInfo.SetActive(isLock);
        m_lockButton.SetActive(isLock);
        m_startButton.SetActive(!isLock);
        m_unLockInfo.SetActive(!isLock );
        if (isLock)
        {
            // In the locked layout the chapter index, not the level, keys both the chapter event
            // and the chapter table lookups.
            vp_GlobalEvent<int>.Send(EventName.CURCHAPTER, (int)chapterIndex);
            m_infoText.text = level_title.Instance().getById(chapterIndex.ToString(),"level_name");
            // The stored unlock text uses the marker d% for line breaks, and each one becomes a
            // newline here.
            m_infoLockTips.GetComponent<Text>().text = level_title.Instance().getById(chapterIndex.ToString(), "level_unlock").Replace("d%","\n");
            m_desText.text = level.Instance().getById(GlobalLevelData.GetAdventrureLevelId((int)m_levelNum), "describe");
        }
        else
        {
            RefreshTitleInfo();
            RefreshTargetInfo();
            RefreshAwardInfo();
        }
    } 

    //数据刷新
    private void RefreshInfo(ObscuredInt levelNum)
    {
        // This is the event path. Unlike the public RefreshInfo, it leaves the lock layout as it
        // is and only redraws the unlocked content.
        m_levelNum = levelNum;
        RefreshTitleInfo();
        RefreshTargetInfo();
        RefreshAwardInfo();
    }

    //数据刷新
    private void RefreshTitleImage()
    {
        int imageIndex = level.Instance().getIntById(GlobalLevelData.GetAdventrureLevelId((int)m_levelNum), "image");
    }

    //数据刷新
    private void RefreshTitleInfo()
    {
        vp_GlobalEvent<int>.Send(EventName.CURCHAPTER, GlobalLevelData.Instance.GetLevelPageEx((int)m_levelNum));
        m_infoText.text = level.Instance().getById(GlobalLevelData.GetAdventrureLevelId((int)m_levelNum), "name");
        m_desText.text = level.Instance().getById(GlobalLevelData.GetAdventrureLevelId((int)m_levelNum), "describe");
    }

    //数据刷新
    private void RefreshTargetInfo()
    {
        // Missions are requested by a 1-based slot index, 1 through 3.
        m_targetTextOne.text = MissionInfo.GetMissionInfo((int)m_levelNum, 1);
        m_targetTextTwo.text = MissionInfo.GetMissionInfo((int)m_levelNum, 2);
        m_targetTextThree.text = MissionInfo.GetMissionInfo((int)m_levelNum, 3);
    }

    //数据刷新
    private void RefreshAwardInfo()
    {
        m_expValue.text = MissionInfo.GetMissonAward((int)m_levelNum, 1).ToString();
        m_coinValue.text = MissionInfo.GetMissonAward((int)m_levelNum, 2).ToString();
    }


    /// <summary>
    /// Decides which mission stars are lit. The saved star count is indexed by levelNum - 1, so
    /// level numbers start at 1. A level that already has three stars is left untouched. Otherwise
    /// the result depends on whether statistics from a just-played run can be loaded.
    /// </summary>
    private void RefreshStar(int levelNum)
    {
        int[] haveGot = SaveManager.Instance.loadLevelStar();

        int star = haveGot[levelNum - 1];

        if (star != 3)
        {
            // Each slot's mission type and threshold come from the obj_N_type and obj_N_param
            // columns, so slot i reads column number i + 1.
            int[] missionType = new int[AdventureUIManager.MaxMissionNum];
            float[] missionBaseLine = new float[AdventureUIManager.MaxMissionNum];
            for (int i = 0; i < AdventureUIManager.MaxMissionNum; i++)
            {
                missionType[i] = level.Instance().getIntById(GlobalLevelData.GetAdventrureLevelId(levelNum), "obj_" + (i + 1) + "_type");
                missionBaseLine[i] = level.Instance().getFloatById(GlobalLevelData.GetAdventrureLevelId(levelNum), "obj_" + (i + 1) + "_param");
            }

            // True when statistics from a played run exist; isFinishMission is evaluated with
            // these loaded, and they are reset at the end of this branch.
            bool hasPlayerData = GameStatistics.LoadLevelData(levelNum); 
           
            //有玩家数据
            if (hasPlayerData)
            {
                // Saved flags look like "1,0,1". The regex collects each run of digits, so "1,0,1"
                // parses to [1, 0, 1] whatever the separator is.
                string savedFlags = PlayerPrefs.GetString("Star" + levelNum);
                if (!string.IsNullOrEmpty(savedFlags))
                {
                    List<int> flags = new List<int>();
                    string pattern = @"\d+";
                    foreach (Match match in Regex.Matches(savedFlags, pattern))
                    {
                        flags.Add(int.Parse(match.Value));
                    }
                    // allDone stays true only when no flag is 0, meaning every objective is already
                    // done.
                    bool allDone = true;
                    for (int i = 0; i < flags.Count; i++)
                    {
                        if (flags[i] == 0)
                        {
                            allDone = false;
                        }
                    }
                    if (allDone)
                    {
                        for (int i = 0; i < m_targetStar.Length; i++)
                        {
                            m_targetStar[i].SetActive(true);
                        }
                    }
                    else
                    {
                        // A star already earned stays lit, and an unearned one lights only if the
                        // latest run finished that mission. Example: saved "1,0,0" with mission 2
                        // now met becomes "1,1,0".
                        int[] newFlags = new int[AdventureUIManager.MaxMissionNum];
                        // Loops over the parsed numbers, so more than three would overrun newFlags,
                        // missionType and the star array.
                        for (int i = 0; i < flags.Count; i++)
                        {
                            if (flags[i] == 0)
                            {
                                m_targetStar[i].SetActive(MissionInfo.isFinishMission(missionType[i], missionBaseLine[i]));
                            }
                            else
                            {
                                m_targetStar[i].SetActive(true);
                            }
                            // The flag is taken from activeInHierarchy, which is also false while
                            // any parent of the star is inactive.
                            newFlags[i] = m_targetStar[i].activeInHierarchy ? 1 : 0;
                        }
                        PlayerPrefs.SetString("Star" + levelNum, newFlags[0] + "," + newFlags[1] + "," + newFlags[2]);
                    }
                }
                else
                {
                    // When no flags are saved yet, every star is computed from the current run
                    // alone, and the first flag string is written.
                    int[] newFlags = new int[AdventureUIManager.MaxMissionNum];
                    for (int i = 0; i < m_targetStar.Length; i++)
                    {
                        m_targetStar[i].SetActive(MissionInfo.isFinishMission(missionType[i], missionBaseLine[i]));
                        newFlags[i] = m_targetStar[i].activeInHierarchy ? 1 : 0;
                    }
                    PlayerPrefs.SetString("Star" + levelNum, newFlags[0] + "," + newFlags[1] + "," + newFlags[2]);
                }
                // Clears the loaded run statistics once they have been folded into the saved
                // flags.
                GameStatistics.ResetData();
            }
            //没有玩家数据
            else
            {
                // Without run data, the saved star count lights that many leading stars; a count
                // of 2 lights stars 1 and 2 and leaves star 3 dark.
                for (int i = 0; i < m_targetStar.Length; i++)
                {
                    m_targetStar[i].SetActive(false);
                }
                for (int i = 0; i < star; i++)
                {
                    m_targetStar[i].SetActive(true);
                }
            }
        }
    }

    //购买
    private void ShowMysterious()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        PopGiftManager.PopMultipleGift(PopGiftManager.Mysterious, DataReportManager.EN_ITEMSOURCE.ITEM_LEVEL);
    }
}

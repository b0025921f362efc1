/*
 * Lazily created singleton that plays one of three camera-shake prefabs by priority, with index 0
 * highest. AddShock marks a slot as started with a begin time. Update, which must be called each
 * frame, ends slots older than lastTime and, when a refresh is flagged, restarts the best started
 * slot's shake object. UpdateCameraPos then feeds that object's local position to the
 * FPSCameraController. Camera lookup and effect setup happen in Init on first use of CameraObject.
 */
using UnityEngine;



public class ShockScreenCtrl
{	//Describe：震屏控制
	private GameObject m_cameraObject;
	private GameObject m_shakeObject;
	/// <summary>
	/// The order sets priority: the shake name at index 0 wins over later ones.
	/// </summary>
	private string[] m_fileNameGrp = new string[]{"BigShake" , "MidShake" ,"SmallShake" };
	private string m_prefabsPath = "Camera/CameraEffect";
	
	/// <summary>
	/// -1 means no shake is current. Otherwise it holds the slot whose shake object is in
	/// m_shakeObject.
	/// </summary>
	private int m_index = -1;
	public GameObject CameraObject
	{
		get{
			// Init runs on every access while the camera is not found, including after a found
			// camera has been destroyed.
			if(m_cameraObject == null)
			{
				Init();
			}
			return m_cameraObject;
		}
	}
	public string PrefabsPath
	{
		get{
			return m_prefabsPath;
		}
	}

	private ShockData[] m_shock = new ShockData[3];
    public enum eShockState
    {
        eNone = 0,
        eReady = 1,
        eStart = 2,
    }
	
	public ShockScreenCtrl()
	{
		for(int i = 0; i < m_shock.Length; ++i)
		{
			m_shock[i] = new ShockData();
			m_shock[i].strShockName = m_fileNameGrp[i];
			// Every slot lasts 2.5 seconds from its begin time.
			m_shock[i].lastTime = 2.5f;
		}
	}
	
	public class ShockData
    {
        public uint id;
        public float beginTime;
        public float lastTime;
        public eShockState state;
        public GameObject shakeObject;
        public string strShockName;
        public ShockData()
        {
            id = 0;
            beginTime = 0.0f;
            lastTime = 0.0f;
            state = eShockState.eNone;
            strShockName = string.Empty;
        }
    }

    private void Shock(int ShockType)
    {
        if (CameraObject == null)
            return;

        // Switches only to an equal or higher-priority slot. With a shake in slot 1 current,
        // Shock(2) keeps slot 1 but Shock(0) takes over.
        if (ShockType <= m_index || m_index < 0)
        {
            m_index = ShockType;
            m_shakeObject = m_shock[ShockType].shakeObject;

            if (m_shakeObject != null)
            {
                // Turning the object off and on again restarts whatever it runs on enable, even
                // when it was already active.
                m_shakeObject.SetActive(false);
                m_shakeObject.SetActive(true);
            }
        }
        // Clearing the flag means only the first started slot reached in Update's loop gets Shock.
        // With slots 0 and 2 started and nothing current, slot 0 becomes current and slot 2 is
        // skipped.
        m_bRefreshShock = false;
    }

    private void FinishShock(int shockTpye)
    {
        if (shockTpye < 0 || shockTpye >= m_shock.Length)
            return;

        // Runs before m_index is reset, so ending the current or a higher-priority slot flags a
        // refresh. Another still-started slot can then take over in the same Update loop.
        CheckRefresh(shockTpye);

        if (m_index == shockTpye)
        {
            if (m_shakeObject)
                m_shakeObject.SetActive(false);
            m_shakeObject = null;

            m_index = -1;
        }

        m_shock[shockTpye].state = eShockState.eNone;
    }

    private void CheckRefresh(int index)
    {
        // 优先级比当前高或者是第一个，需要刷新
        if (m_index == -1 || index <= m_index)
        {
            m_bRefreshShock = true;
        }
    }

    bool m_bRefreshShock = false;
    FPSCameraController m_cameraController;

    private static ShockScreenCtrl ms_shockScreenCtrl;
    public static ShockScreenCtrl Instance
    {
        get
        {
            if (ms_shockScreenCtrl == null)
            {
                ms_shockScreenCtrl = new ShockScreenCtrl();
            }
            return ms_shockScreenCtrl;
        }
    }

    public void RemoveShock(uint id)
    {
        for (int i = 0; i < m_shock.Length; ++i)
        {
            if (m_shock[i].id == id)
            {
                // Only the first slot with a matching id is ended.
                FinishShock(i);
                break;
            }
        }
        if (m_cameraController != null)
        {
            // The controller's shake offset ends whether or not any slot matched.
            m_cameraController.EndDetlaShack();
        }
    }

	public void AddShock(uint id,int shockType)
	{		
		if(CameraObject == null)
			return;
		// An out-of-range type changes no slot, but CheckRefresh below still runs and can flag a
		// refresh for slots that are already started. Re-adding a started slot overwrites its id
		// and restarts its timer.
		if(shockType >= 0 && shockType < m_shock.Length)
		{	
			m_shock[shockType].id = id;
			m_shock[shockType].beginTime = Time.time;
			m_shock[shockType].state = eShockState.eStart;
		}
		CheckRefresh(shockType);
	}

    public void Update()
    {
        float nowTime = Time.time;

        for (int i = 0; i < m_shock.Length; ++i)
        {
            // 没有就跳过
            if (m_shock[i].state != eShockState.eStart)
                continue;

            // 时间过了，停止
            if (m_shock[i].beginTime + m_shock[i].lastTime < nowTime)
                FinishShock(i);
            // 优先级最高的需要刷新
            else if (m_bRefreshShock)
                Shock(i);
        }

        UpdateCameraPos();
    }

    private void Init()
    {
        m_cameraObject = GameObject.Find("Main Camera");
        if (m_cameraObject == null)
            return;

        // A CameraEffect child already on the camera is reused, and the prefab is instantiated
        // only when there is none.
        Transform effectTransform = m_cameraObject.transform.Find("CameraEffect");
        if (effectTransform == null)
        {
            UnityEngine.Object effectObject = Resources.Load(m_prefabsPath);
            GameObject effectGameObject = (UnityEngine.Object.Instantiate(effectObject) as GameObject); //生成震屏效果对象
            if (effectGameObject == null)
            {
                return;
            }
            // Strips "(Clone)" so a later Find for "CameraEffect" matches this object.
            effectGameObject.name = RemoveCloneString(effectGameObject.name);
            effectGameObject.transform.parent = m_cameraObject.transform;
            effectTransform = effectGameObject.transform;
        }

        m_cameraController = CameraObject.GetComponentInChildren<FPSCameraController>();

        for (int i = 0; i < m_shock.Length; ++i)
        {
            // Resets every slot, so shakes that started before a re-Init are dropped.
            m_shock[i].state = eShockState.eNone;
            m_shock[i].strShockName = m_fileNameGrp[i];
            // A missing child leaves that slot's shakeObject null, and Shock then activates
            // nothing for it.
            Transform retTransform = effectTransform.transform.Find(m_fileNameGrp[i]);
            if (retTransform != null)
                m_shock[i].shakeObject = retTransform.gameObject;
        }
    }

    private void UpdateCameraPos()
    {
        if (m_shakeObject != null)
            if(m_cameraController != null)
            {
                m_cameraController.AddDetlaPos(m_shakeObject.transform.localPosition);
            }
    }

    public string RemoveCloneString(string name)
    {
        // cloneIndex must be above 0, so "CameraEffect(Clone)" becomes "CameraEffect" while a name
        // that starts with "(Clone)" is left alone.
        int cloneIndex = name.IndexOf("(Clone)");
        if (cloneIndex > 0)
        {
            name = name.Substring(0, cloneIndex);
        }
        return name;
    }
}

/*
 * Singleton holding the player's honor in an obscured float. Init loads it from SaveManager, and
 * SetHonor changes it, clamps it, saves it and broadcasts PLAYERDATACHANGE. AddHonor instead
 * routes an honor grant through AddObjectManager with a reason code.
 */
using UnityEngine;

public class CurrencyManager  {
	
		private static CurrencyManager m_instance;
		
		public CurrencyManager()
		{
			
		}
		
		private static readonly object lockHelper = new object();
		public static  CurrencyManager Instance {
			get
			{
				if (m_instance == null) {
					lock(lockHelper)
					{
						if(m_instance == null)
							m_instance = new CurrencyManager();
					}
				}
				return m_instance;
			}
		}
		
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat m_honor;
		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Honor
		{
			get{return m_honor;}
		}
		
		/// <summary>
		/// Must run before Honor reflects the saved value.
		/// </summary>
		public void Init()
		{
			m_honor = SaveManager.Instance.GetHonor();
		}
		
		/// <summary>
		/// Adds value to the current honor: 50 plus -80 clamps to 0, and any total at or above
		/// 9999999 is capped there.
		/// </summary>
		public void SetHonor(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt value)
		{
			m_honor += value;	
			
			if (m_honor < 0) {
				m_honor = 0;
			} else if (m_honor >= 9999999) {
				m_honor = 9999999;
			}
			SaveManager.Instance.SaveHonor(m_honor);
			vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
		}

        public void AddHonor(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt value, int reason)
		{
			GameDefine.ObjectInfo objectInfo = new GameDefine.ObjectInfo();
            objectInfo.objectType = GameDefine.EN_ObjectType.ObjectHonor;
            objectInfo.objectNum = value;
			AddObjectManager.Instance.AddObjectByObjectInfo(objectInfo, reason);
		}
		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat GetHonorNum()
		{
			return Honor;
		}
}

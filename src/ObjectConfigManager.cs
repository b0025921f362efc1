/*
 * Process-wide singleton holding the full list of object configs, the subset for the current
 * scene, an editor window status and two '#'-separated header lines. Instance creates it lazily,
 * checking for null again inside a lock so that two threads racing on first access do not each
 * build one.
 */
using System.Collections.Generic;

/// <summary>
/// 物品配置管理类
/// </summary>
public class ObjectConfigManager
{
	private static ObjectConfigManager m_instance;
	public List<ObjectConfig> ObjConfigs=new List<ObjectConfig>();
	public WindowCondition Condition;
	public List<ObjectConfig> CurrentConfigs=new List<ObjectConfig>();
	public string HeadLine1="ID#场景名称#物品ID#BuffID#物品名称#X坐标#Y坐标#Z坐标#X旋转#Y旋转#Z旋转";
	public string HeadLine2="ID#Scene#ObjID#BuffID#Name#PosX#PosY#PosZ#RotaX#RotaY#RotaZ";

	private static readonly object lockHelper = new object();

    /// <summary>
    /// 单例获取管理对象
    /// </summary>
    public static ObjectConfigManager Instance
    {
        get
        {
            if(m_instance == null)
            {
				lock(lockHelper)
				{
	                if(m_instance == null)
	                {
	                    m_instance = new ObjectConfigManager();
	                }
				}
            }
            return m_instance;
        }
    }
	public enum WindowCondition  //编辑窗口状态
	{
		IDSame,   //物体ID重复
		NoManager,   //未找到物体
		NoConfig,   //未找到物体配置
		Loaded    //读取成功
	}
}

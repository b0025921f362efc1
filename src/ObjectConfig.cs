using UnityEngine;

/// <summary>
/// 物品配置类
/// </summary>
public class ObjectConfig : MonoBehaviour 
{
	public int ID;  //物品ID
	public string scene;   //场景名字
	public int ObjID;   //物品编号
	public int BuffID;    //被攻击产生的BuffID
	public string name;   //物品名称
	public Vector3 pos;  //位置
	/// <summary>
	/// Euler angles in degrees, applied as a world rotation.
	/// </summary>
	public Vector3 rotation; //旋转角度
}

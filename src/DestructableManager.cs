/*
 * At Awake, rebuilds the shared object-config lists from the ObjectConfigData CSV, keeps only the
 * rows whose scene path matches the loaded level, then spawns one prefab per kept row as a child
 * of this object. LoadConfig fills ObjConfigs and then calls CurrentSceneConfig, so the spawn loop
 * in Awake works on the filtered CurrentConfigs.
 */
using UnityEngine;

public class DestructableManager : MonoBehaviour 
{
	public GameObject[] Prefabs = new GameObject[5];
	
	// Use this for initialization
	void Awake () 
	{
		LoadConfig();
		// Each kept row needs a prefab named by its Name column under Resources/items/barrier,
		// with a SceneObjConfig component on that prefab's root.
		for(int i=0;i<ObjectConfigManager.Instance.CurrentConfigs.Count;i++)
		{
			Object prefab=Resources.Load("items/barrier/"+ObjectConfigManager.Instance.CurrentConfigs[i].name);
			GameObject go=Instantiate(prefab) as GameObject;

			go.transform.SetParent(this.transform);


			go.transform.GetComponent<SceneObjConfig>().SceneObjID = ObjectConfigManager.Instance.CurrentConfigs[i].ObjID;
			go.transform.GetComponent<SceneObjConfig>().BuffID = ObjectConfigManager.Instance.CurrentConfigs[i].BuffID;
				
			go.transform.position=ObjectConfigManager.Instance.CurrentConfigs[i].pos;
			go.transform.eulerAngles=ObjectConfigManager.Instance.CurrentConfigs[i].rotation;

		}

	}

	/// <summary>
	/// 加载配置
	/// </summary>
	void LoadConfig()
	{
		// Clearing first means a repeated Awake, for example after the scene reloads, does not add
		// the same rows twice.
		ObjectConfigManager.Instance.ObjConfigs.Clear();
		ConfigManager.Clear();
		
		CSVReader objectConfig = ConfigManager.GetCsvData("ObjectConfigData");
		
		for (int i = 0; i < objectConfig.num(); i++)
		{
			ObjectConfig Config=new ObjectConfig();
			Config.ID=objectConfig.getInt(i,"ID");
			Config.scene=objectConfig.get(i,"Scene");
			Config.ObjID=objectConfig.getInt(i,"ObjID");
			Config.BuffID=objectConfig.getInt(i,"BuffID");
			Config.name=objectConfig.get(i,"Name");
			Config.pos=new Vector3(
				objectConfig.getFloat(i,"PosX"),
				objectConfig.getFloat(i,"PosY"),
				objectConfig.getFloat(i,"PosZ"));
			Config.rotation=new Vector3(
				objectConfig.getFloat(i,"RotaX"),
				objectConfig.getFloat(i,"RotaY"),
				objectConfig.getFloat(i,"RotaZ"));
			
			//把物品配置存起来
			ObjectConfigManager.Instance.ObjConfigs.Add(Config);
		}
		CurrentSceneConfig();
	}

	/// <summary>
	/// 获取当前场景物品配置
	/// </summary>
	void CurrentSceneConfig()
	{
        ObjectConfigManager.Instance.CurrentConfigs.Clear();
		for (int i = 0; i < ObjectConfigManager.Instance.ObjConfigs.Count; i++)
		{
			// The match is exact: a row whose Scene is "Assets/tu_scene/Level1.unity" is kept only
			// when the loaded level is named Level1.
			if (ObjectConfigManager.Instance.ObjConfigs[i].scene == "Assets/tu_scene/"+Application.loadedLevelName+".unity")
			{
				ObjectConfigManager.Instance.CurrentConfigs.Add(ObjectConfigManager.Instance.ObjConfigs[i]);
			}
		}
	}
}

using UnityEngine;
using System.Collections.Generic;
using bj;

public class SceneItemManager : SingletonCS<SceneItemManager> {
    public class SceneItemData {
        public int ID;
        public int Weight;
        public string PrefabName;
    }

    public class UDSceneItemData {
        public float BeginRenewTime;
        public float EndRenewTime;

        public List<SceneItemData> list = new List<SceneItemData>();
    }

    public enum SceneItemOption {
        Both = 0,
        Player,
        Enemy
    }

    public SceneItem CurrentItem;
    SceneItemData _playerItemData;
    Vector2 _playerItemCoverIndex;
    UDSceneItemData udData;
    bool IsNeedCreate;

    public SceneItem CurrentEnemyItem;
    SceneItemData _enemyItemData;
    Vector2 _enemyItemCoverIndex;

    public SceneItemManager () {
        vp_GlobalEvent<SceneItemOption>.Register(EventName.SCENEITEMCREATE,Create);
        vp_GlobalEvent<SceneItemOption,EnemyModel,bool>.Register(EventName.SCENEITEMDESTROY,Destroy);   
    }

    public void LoadConfigData (CSVReader csvData, string id) {
#if ITEM_SWITCH_OFF
        return;
#else
        udData = new UDSceneItemData();
        IsNeedCreate = csvData.getById(id, "renew").Equals("-1") ? false : true;
        if (IsNeedCreate) {
            udData.BeginRenewTime = float.Parse(csvData.getById(id, "renew").Split('|')[0]);
            udData.EndRenewTime = float.Parse(csvData.getById(id, "renew").Split('|')[1]);
            for (int i = 1; i <= 3; i++) {
                SceneItemData data = new SceneItemData();
                data.ID = csvData.getIntById(id, "itms_" + i.ToString());
                data.Weight = csvData.getIntById(id, "items_" + i + "_weight");
                data.PrefabName = "items/scene_model/" + items.Instance().getById(data.ID.ToString(), "items_prefabs");
                udData.list.Add(data);
            }
        }
#endif
    }

    float RandomRenewTime () {
        return Random.Range(udData.BeginRenewTime, udData.EndRenewTime);
    }

    SceneItemData RandomData () {
        int count = udData.list.Count;
        float totalWeight = 0;
        for (int i = 0; i < count; i++) {
            totalWeight += udData.list[i].Weight;
        }
        SceneItemData _data = null;
        float randWeight = Random.value * totalWeight;
        for (int i = 0; i < count; i++) {
            if (randWeight <= udData.list[i].Weight) {
                _data = udData.list[i];
                break;
            } else {
                randWeight -= udData.list[i].Weight;
            }
        }
        return _data;
    }

    SceneItem CreateSceneItem (SceneItemData data, Vector3 targetPos) {
        UnityEngine.Object _prefab = Resources.Load(data.PrefabName);
        if (_prefab == null) {
            Debugger.LogWarning("can not find the " + data.PrefabName);
        }
        GameObject _itemObject = GameObject.Instantiate(_prefab, targetPos, Quaternion.identity) as GameObject;

        return _itemObject.GetComponent<SceneItem>();
    }

    void Create (SceneItemOption option) {
#if ITEM_SWITCH_OFF
        return;
#else
        if (!IsNeedCreate)
            return;
        if ((CoversManager.Instance == null))
            return;
        if (CurrentItem == null) {
            if (option == SceneItemOption.Both || option == SceneItemOption.Player) {
                int listCount = CoversManager.Instance.GetPosListCount();
                if (listCount > 1) {
                    float renewTime = RandomRenewTime();
                    int index = Random.Range(0, listCount);
                    int index1 = 0;
                    int index2 = 0;
                    if (index + 1 < listCount) {
                        index1 = index;
                        index2 = index + 1;
                    } else if (index - 1 >= 0) {
                        index1 = index;
                        index2 = index - 1;
                    }
                    _playerItemCoverIndex.x = index1;
                    _playerItemCoverIndex.y = index2;

                    CoversManager.CoverPointEntry cpA = CoversManager.Instance.getItemByIndex(index1);
                    CoversManager.CoverPointEntry cpB = CoversManager.Instance.getItemByIndex(index2);
                    Vector3 centerValue = (cpA.targetPosition + cpB.targetPosition) / 2;
                    TimerUtil.In(renewTime, () => {
                        DelayCreate(centerValue);
                    });
                }
            }
        }
        TryCreateEnemyItem(option);
#endif
    }

    void DelayCreate (Vector3 targetPos) {
        _playerItemData = RandomData();
        CurrentItem = CreateSceneItem(_playerItemData, targetPos);
    }

    void Destroy (SceneItemOption option, EnemyModel target, bool isPlayer) {
        if (option == SceneItemOption.Player) {
            if (isPlayer) {
                vp_GlobalEvent<int>.Send(EventName.ADDTEMPITEM, _playerItemData.ID);
            } else {
                AddPartnerItem(target);
            }
            CurrentItem = null;
        } else if (option == SceneItemOption.Enemy) {
            AddEnemyItem(target);
            CurrentEnemyItem = null;
        }
    }

    void AddEnemyItem (EnemyModel target) {
        if (_enemyItemData == null) {
            Debug.LogWarning("Item data is null, role id " + target.ID);
            return;
        }
        if (_enemyItemData.ID == 401) {
            target.PvpRoleData.m_grenadeCount++;
        } else if (_enemyItemData.ID == 402) {
            target.PvpRoleData.m_rpgCount++;
        }
        if (FunctionSwitch.m_isDebug) {
            vp_GlobalEvent<PvpRoleData>.Send(EventName.REFRESH_PVP_DEBUG, target.PvpRoleData);
        }
    }

    void AddPartnerItem (EnemyModel target) {
        if (_playerItemData == null) {
            Debug.LogWarning("Item data is null, role id " + target.ID);
            return;
        }
        if (_playerItemData.ID == 401) {
            target.PvpRoleData.m_grenadeCount++;
        } else if (_playerItemData.ID == 402) {
            target.PvpRoleData.m_rpgCount++;
        }
        if (FunctionSwitch.m_isDebug) {
            vp_GlobalEvent<PvpRoleData>.Send(EventName.REFRESH_PVP_DEBUG, target.PvpRoleData);
        }
    }

    void TryCreateEnemyItem (SceneItemOption option) {
        if (CurrentEnemyItem == null) {
            if (option == SceneItemOption.Both || option == SceneItemOption.Enemy) {
                List<CoversManager.CoverPointEntry> coverList = CoversManager.Instance.GetEnemyCoverList();
                if (coverList.Count > 1) {
                    float renewTime = RandomRenewTime();
                    int index = Random.Range(0, coverList.Count);
                    int index1 = 0;
                    int index2 = 0;
                    if (index + 1 < coverList.Count) {
                        index1 = index;
                        index2 = index + 1;
                    } else if (index - 1 >= 0) {
                        index1 = index;
                        index2 = index - 1;
                    }
                    _enemyItemCoverIndex.x = index1;
                    _enemyItemCoverIndex.y = index2;

                    CoversManager.CoverPointEntry cpA = coverList[index1];
                    CoversManager.CoverPointEntry cpB = coverList[index2];
                    Vector3 centerValue = (cpA.targetPosition + cpB.targetPosition) / 2;
                    TimerUtil.In(renewTime, () => {
                        _enemyItemData = RandomData();
                        CurrentEnemyItem = CreateSceneItem(_enemyItemData, centerValue);
                    });
                }
            }
        }
    }

    public Vector2 GetItemCoverIndex (EnemyModel.E_PVP_TEAM team) {
        if (team == EnemyModel.E_PVP_TEAM.Enemy)
            return _enemyItemCoverIndex;
        return _playerItemCoverIndex;
    }
}

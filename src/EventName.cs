/*
 * Holds the game's event identifiers as public static string fields of one static class, each set
 * to a fixed text value, grouped by region blocks and short comments into menus, combat, weapons,
 * shop, PvP and UI keys. The string value, not the field name, is what any comparison sees, and
 * the values mix all-capitals, PascalCase, camelCase and snake_case, often unlike their field
 * names. C# string equality is ordinal and case-sensitive, so a literal must match a value
 * exactly. The fields are neither const nor readonly, so any code can reassign one at run time and
 * every later read sees the new value.
 */
using UnityEngine;

public static class EventName {

	//	主菜单界面
	public static string QUITGAME = "QuitGame";

	//	 方向轮盘向左移动事件
	public static string JOYSTICKMOVE="JoystickMove";

	//	 玩家开始开火
	public static string FIRE="Fire";

	//	 玩家抬起按钮
	public static string FIREUP="FireUp";

	//	 角色站立状态
	public static string IDLE="Idle";

	//	 角色蹲伏状态
	public static string CROUCH="Crouch";

	//	 重装弹夹
	public static string RELOADCLIP="ReloadClip";

	//	 重装特殊弹夹
	public static string RELOADSPECIALCLIP="ReloadSpecialClip";

	//左移动按钮
	public static string LEFTMOVE="LeftMove";

	//	 右移动按钮
	public static string RIGHTMOVE="RightMove";

	//	动态生成敌人
	public static string ENEMYCREATE="EnemyCreate";

	//	动态生成敌人名
	public static string ENEMY_NAME_CREATE="EnemyNameCreate";

	//	 动态生成敌人扫描
	public static string ENEMY_SCAN_CREATE="EnemyScanCreate";

	//	 动态生成随机物品掉落
	public static string ENEMY_DROP_CREATE="EnemyDropCreate";

	//	 扫描敌人种类判断警示类型
	public static string SCANENEMYTYPE="ScanEnemyType";

	//	严重受伤
	public static string HIT_HEAVY="HitHeavy";

	/// <summary>
	/// Pairs with HIT_HEAVY above, but its value "ShowHitHeavy" is a different string from
	/// "HitHeavy", so the two keys never match each other.
	/// </summary>
	public static string SHOW_HIT_HEAVY="ShowHitHeavy";
	//	发射子弹
	public static string CREATE_BULLET="EnemyBullet";
	/// <summary>
	/// Value "RealBullet" is distinct from CREATE_BULLET's "EnemyBullet"; the field name carries
	/// the CREATE_ prefix but the value does not.
	/// </summary>
	public static string CREATE_REALBULLET="RealBullet";


	//	 子弹拖尾
	public static string BULLET_LINE="BulletLine";


	//	 角色行为状态
	public static string PLAYERSTATE="playerstate";
	//执行行为
	public static string ACTIONEVENT = "ActEvent";
	//执行up行为
	public static string UPACTIONEVENT = "UpActEvent";
	//执行随机行为
	public static string ACTIONBYID="ActByID"; 
	//执行UP随机行为
	public static string UPACTIONBYID="UpActByID"; 
	//结束随机行为
	public static string ENDACTIONBYID="EndActByID";
	//角色行为方向
	public static string ROLEACTIONDIR="RoleActionDir";
	//	游戏开始事件
	public static string GAME_START="GameStart";


	#region 手雷事件
	//	投掷瞄准
	public static string GRENADE_AIM="GrenadeAim";
	//	投掷
	public static string GRENADE_FIRE="GrenadeFire";
	//	拉环
	public static string GRENADE_THROWOUT="GrenadeThrowOut";
	//	放弃
	public static string GRENADE_GIVEUP="GrenadeGiveUp";
	#endregion

	#region 音效事件
	//播放背景音乐
	public static string MUSIC="Music";
	//	播放某个音乐
	public static string MUSICSTOP="MusicStop";

	//	播放特效事件
	public static string EFFECT="Effect";
	#endregion
	//	切换背景音乐
	public static string VOLUME="volume";


	#region 游戏中死亡事件
	//	敌人死亡
	public static string ENEMYDEAD="EnemyDead";
	//	通知信息板显示
	public static string ENEMYDEAD_SHOW="EnemyDeadShow";
	//	通知右上方信息图标界面显示连杀 爆头 达到关卡通知
	public static string ENEMYDEAD_SHOW2="EnemyDeadShow2";
	//	通知分数板显示连杀
	public static string SCORE_SHOW="ScoreShow";
	#endregion

	#region 敌人出现时停滞状态
	//	敌人收到熏光
	public static string SIGHTENEMY="SightEnemy";
	#endregion


	#region 改变敌人血量
	//	敌人改变生命值
	public static string CHANGEENEMYHP="ChangeEnemyHP";
	#endregion


	//	 角色旋转
	public static string ROTATE="Rotate";

	#region 物品掉落
	//	设置掉落物品种类
	public static string SET_DROP_ITEM="SetDropItem";
	//	 掉落通知
	public static string NOTIFY_DROP="NotifyDrop";
	#endregion

	#region RPG武器发送事件
	//	 火箭炮瞄准
	public static string RPG_AIM="RPGAim";
	//	 火箭炮射击
	public static string RPG_FIRE="RPGFire";
	//	 火箭炮放弃发射
	public static string RPG_GIVEUP="RPGGiveUp";
	#endregion

	#region 切换装备
	//	 切枪
	public static string SWAPWEAPON="SwapWeapon";
	//	 发送种类
	public static string WEAPONTYPE="WeaponType";
	#endregion

	#region 奔跑射击状态
	//	 奔跑射击状态机
	public static string RUNSTATE="RunState";
	//	 奔跑射击状态时转身
	public static string RUNSIDE="RunSide";
	#endregion



	#region 角色回到掩体时发送距离
	/// <summary>
	/// This is the only key in its region; its value "PlayerDis" is shorter than the field name, so
	/// a literal written from the name would not match.
	/// </summary>
	public static string PLAYERDIS="PlayerDis";
	#endregion

	#region 角色进入狙击镜模式
	//	角色长按ZoomButton狙击当前敌人时进入狙击镜模式
	public static string SNIPERAIM="SniperAim";
	//	狙击镜模式状态
	public static string READY="Ready";
	#endregion


	#region 发送主角抵达
	/// <summary>
	/// Value "PlayArrive" is a separate string from PLAYER_FIRST_ARRIVED ("PlayerFirstArrived") and
	/// PEOPLE_ARRIVED, so each arrival key is matched on its own.
	/// </summary>
	public static string PLAYARRIVE="PlayArrive";
	#endregion

	#region 敌人攻击主角
	//	敌人攻击主角
	public static string ENEMYHITPLAYER="EnemyHitPlayer";
	//	敌人被击中
	public static string PLAYERHITENEMY="EnemyHurt";
	//	玩家抬枪射击接近的敌人
	public static string PLAYER_GUN_ENEMY="PlayerGunEnemy";
	#endregion

	#region 游戏角色死亡事件
	//	发送回调刷新游戏
	public static string GAMEOVER="GameOver";

	#endregion


	#region 对象池
	//	发送回收对象
	public static string POOLMANAGERDESTROY="vp_PoolManager Destroy";
	//	 发送生成对象
	public static string POOLMANAGERADD="vp_PoolManager Instantiate";
	#endregion

	//	 经验值
	public static string ADDEXP="AddExp";

	//	 获得伤害
	public static string GETDAMAGE="GetDamage";
	#region 决定主角信息
	//	 配置主角信息
	public static string GETPLAYERDATA="GetPlayerData";

	//	 主角基础数据更改
	public static string PLAYERDATACHANGE="PlayerDataChange";
	#endregion
	//	 子弹发射结束事件
	public static string PROJECTEND="Projected";

	//	 射击事件
	public static string FIREOBJ="FireObj";

	//	 获取摄像机
	public static string GETCAMARE="GetCamera";


	//	 获取方向轮盘移动方向
	public static string MOVEDIR="MoveDir";

	//	 撤销射击
	public static string GIVEUPFIRE="GiveupFire";


	//	 UI按钮抬起
	public static string BUTTONFIREUP="ButtonFireUp";


	//	 引导更改
	public static string UPDATEPROGRESS="UpdateProgress";


	//	 换装begin
	public static string CHANGEWEAPON="ChangeWeapon";	

	//	 镜头移动
	public static string CAMERAMOVE="CameraMove";




	//	 使用技能回血
	public static string SKILLADDHP="SkillAddHP";


	//	 技能回血时显示
	public static string SKILLADDHPEFFECT="AddHPEffect";


	//	 血量增加
	public static string CHANGEHP="ChangeHP";

	//	 设置角色血量
	public static string SETPLAYERHP="SetPlayerHp";

	//	 给敌人加血
	public static string ADDENEMYHP="AddEnemyHp";

	//	 角色血量补满
	public static string FULL_PVP_HP="FullPvpHp";



	//	 关闭奖励界面 
	public static string CLOSEAWARDUI="CLOSEAWARDUI";



	/// <summary>
	/// Value "ChangeWeaponType" differs from WEAPONTYPE ("WeaponType") and WEAPONTYPECHANGE
	/// ("WEAPONTYPECHANGE"), so none of these three weapon-type keys collide.
	/// </summary>
	public static string CHANGEWEAPONTYPE="ChangeWeaponType";


	/// <summary>
	/// Value "OpenSnipeGlass" is separate from the other sniper keys, SNIPERAIM ("SniperAim") and
	/// NO_SNIPER ("NO_SNIPER").
	/// </summary>
	public static string OPENSNIPEGLASS="OpenSnipeGlass";


	/// <summary>
	/// Value repeats the field name in PascalCase: "GetCrossHairDistance".
	/// </summary>
	public static string GETCROSSHAIRDISTANCE="GetCrossHairDistance";


	//	 获取准心射线射向的点
	public static string GETSIGHTPOINT="GetSightPoint";


	//	 判断射线是否射中地面
	public static string ISFLOOR="IsFloor";


	//	 获取当前弹夹子弹信息
	public static string GETCURRENTBULLET="GetCurrentBullet";


	//	 射击动态界面更新
	public static string WEAPONUIREFRESH="WeaponUiRefresh";
	//* ! 公共 主界面点击返回的消息
	public static string MAINMENUBACK = "MAINMENUBACK";
	//* ! 公共 主界面点击返回的消息
	public static string MAINMENUBACKFROMMAIN = "MAINMENUBACKFROMMAIN";

	//* ! 显示二级武器列表
	public static string WEAPONEQUIPCHANGE = "WEAPONEQUIPCHANGE";

	//* ! 更新武器类型
	public static string WEAPONTYPECHANGE = "WEAPONTYPECHANGE";

	//* ! 更新武器类型结束通知
	public static string CHANGEWEAPONFINISH = "CHANGEWEAPONFINISH";

	//* ! 返回的按钮换成上级的
	public static string CHANGEBUTTONTOBACK = "CHANGEBUTTONTOBACK";
	//* ! 武器派送弹出
	public static string ITEMSHOWGET = "ITEMSHOWGET";
	/// <summary>
	/// From here to DETAILPANELBACK most values repeat the field name in capitals, but CURCHAPTER,
	/// SHOWPLAYER and DETAILPANELBACK use mixed case, so their literals are "CurChapter",
	/// "ShowPlayer" and "DetailPanelBack".
	/// </summary>
	public static string ITEMSHOWSELL = "ITEMSHOWSELL";
	public static string ITEMUPDATEUI = "ITEMUPDATEUI";
	public static string ITEMSELLUPDATE = "ITEMSELLUPDATE";
	public static string GOTOEQUIPUIMODEL = "GOTOEQUIPUIMODEL";
	public static string EXITEQUIPMODEL = "EXITEQUIPMODEL";
	public static string WEAPONLEFTRIGHT = "WEAPONLEFTRIGHT";
	public static string CURCHAPTER = "CurChapter";
	public static string SHOWPLAYER = "ShowPlayer";
	public static string RANKUI_POWERSTAGE = "RANKUI_POWERSTAGE";
	public static string DETAILPANELBACK = "DetailPanelBack";


	//* ! 刷新关卡UI
	public static string REFRESH_LEVELUI = "Refresh_LevelUI";
	//* ! 解锁关卡按钮 
	public static string UNLOCK_BUTTON = "Unlock_Button";
	//* ! 显示地图关卡特效
	public static string SHOW_MAP_EFFECT = "Show_Map_Effect";
	//* ! 隐藏地图关卡特效
	public static string HIDE_MAP_EFFECT = "Hide_Map_Effect";



	/// <summary>
	/// Value "FightNumChange"; like HIDEPLAYERINFO on the next line it uses PascalCase rather than
	/// the all-capitals style of the shop keys below.
	/// </summary>
	public static string FIGHTNUMCHANGE = "FightNumChange";
	public static string HIDEPLAYERINFO = "HidePlayerInfo";



	/// <summary>
	/// Value equals the field name, "GOODMODELCREATE".
	/// </summary>
	public static string GOODMODELCREATE = "GOODMODELCREATE";
	
	//* ! 商店滑动
	public static string SCOLLCLICK = "SHOPSCOLLCLICK";
	
	//* ! 商店买物品
	public static string SHOPBUY = "SHOPBUY";
	
	/// <summary>
	/// Sits among the shop purchase keys; its value equals its name, "CURRENTSHOPCONTENT".
	/// </summary>
	public static string CURRENTSHOPCONTENT = "CURRENTSHOPCONTENT";
	
	//* ! 商店物品购买
	public static string SHOPBUYITEM = "SHOPBUYITEM";
	
	//* ! 商店武器购买
	public static string SHOPBUYWEAPEN = "SHOPBUYITEM";
	
	//* ! 商店物品刷新
	public static string REFESHGOODS = "REFESHGOODS";
	
	/// <summary>
	/// Value "ITEMSOURCEOFGETOPEN" equals the field name letter for letter.
	/// </summary>
	public static string ITEMSOURCEOFGETOPEN = "ITEMSOURCEOFGETOPEN";


	//* ! 敌人删除自己的血量bar
	public static string DAMAGE = "DAMAGE";

	//* ! 滑动开始
	public static string SLIDEBEGIN = "SlideBegin";

	//* ! 滑动结束
	public static string SLIDEEND = "SilideEnd";

	//* ! ai寻找路径事件
	public static string AGENTMOVE = "AgentMove";

	//* ! 爆炸产生
	public static string EXPLOSION_CREATE = "EXPLOSION_CREATE";

	//* !手雷爆炸消息
	public static string GRENADERBOOM = "GrenaderBoom";

	//* ! 右手对象
	public static string RIGHTHAND = "Righrhand";

	//* ! 特殊机制出现消息
	public static string ROLEEFFECT = "RoleEffect";
	//* ! 特殊机制出现消息
	public static string ROLEEFFECTCLOSE = "RoleEffectClose";

	//* ! 关卡成功
	public static string GAMESUCESS = "GameSucess";
	//* ! 关卡结束 所有物体停止
	public static string GAME_END = "GameEnd";
	//* ! 生存关卡关卡成功
	public static string SURVIVE_GAME_SUCCESS = "Survive_game_success";
	//* ! 弹出成功面板
	public static string POPSUCESSBOARD = "PopSucessBoard";
	
	//* ! 关卡失败 主角死亡
	public static string GAMEFAIL_ROLEDEAD = "GameFail_RoleDead";
	//* ! 关卡失败 非主角死亡
	public static string GAMEFAIL_NODEAD = "GameFail_NoDead";
	//* ! 关卡挑战成功
	public static string GAMESUCESS_MODE = "GameSucess_Mode";
	//* ! 关卡挑战失败
	public static string GAMEFAIL_MODE = "GameFail_Mode";
	//* ! 弹出失败面板
	public static string POPFAILBOARD = "PopFailBoard";
	//* ! 复活
	public static string RESURGENCE = "Resurgence";
	//* ! 是否是最后一个敌人
	public static string ISLASTENMEY = "ISLastEnemy";

	//* ! 获取贝塞尔路径

	public static string GETBEZIER = "GetBezier";

	//* ! 僵尸爆炸 
	public static string ZOMBIEBOME = "ZOMBIEBOME";

	//* ! 僵尸手部攻击
	public static string ZOMBIEHAND = "ZOMBIEHAND";

	/// <summary>
	/// RPGALERT and GRENDALERT have separate values, and RPGANDGRENDALERT holds a third string,
	/// "RpgAlertAndGrendAlert", so a comparison against either single alert never matches the
	/// combined one.
	/// </summary>
	public static string RPGALERT="RpgAlert";
	public static string GRENDALERT="GrendAlert";
	public static string RPGANDGRENDALERT="RpgAlertAndGrendAlert";

	//* ! 弹出升级消息
	public static string LEVELUPMESSAGE = "LEVELUPMESSAGE";
	//* ! 刷新子弹数量
	public static string REFRESHBULLETNUM = "RfreshBulletNum";

	/// <summary>
	/// Value "SendGuideAward" is PascalCase, unlike the capitalised LEVELUPMESSAGE above.
	/// </summary>
	public static string SENDGUIDEAWARD = "SendGuideAward";

	//* ! 震动镜头
	public static string SHAKECAMERA = "ShakeCamera";
	
	/// <summary>
	/// LASTBULLET ("LastBullet") and LASTBULLETEND ("LastBulletEnd") differ only by their suffix;
	/// LASTBULLETSECOND further down holds the all-capitals "LASTBULLETSECOND", so its value does
	/// not begin with "LastBullet".
	/// </summary>
	public static string LASTBULLET = "LastBullet";
	public static string LASTBULLETEND = "LastBulletEnd";
	
	//* ! 改变子弹目标
	public static string BULLETTARGET = "BulletTarget";
	
	//* ! 子弹离目标距离改变
	public static string BULLETTARGETDIS = "BulletTargetDis";
	
	//* ! 拿到子弹信息
	public static string GETBULLET = "Bullet";
	
	//* ! 通知子弹目标敌人设置
	public static string ENEMYTARGET = "EnemyTarget";
	
	//* ! 子弹回收
	public static string BULLETCLOSE = "BulletClose";
	
	//* ! 抽奖掉落
	public static string DROPITEM = "DROPITEM";
	
	
	//* ! 小怪达到目标点
	public static string REACHTARGET = "ReachTarget";

	/// <summary>
	/// BUYSTATE through GETNETTIMERESULT use their field names in capitals as values; GETNETTIME
	/// and GETNETTIMERESULT are distinct strings even though one is a prefix of the other.
	/// </summary>
	public static string BUYSTATE = "BUYSTATE";
	public static string REFRESHMISSION = "REFRESHMISSION";
	public static string SHOWMISSIONAWARD = "SHOWMISSIONAWARD";

	public static string MISSIONRECEIVEAWARD = "MISSIONRECEIVEAWARD";
	public static string GETNETTIME = "GETNETTIME";
	public static string GETNETTIMERESULT = "GETNETTIMERESULT";
	//购买特殊子弹消息
	public static string BUYSPECIALBULLET="BuySpecialBullet";
	//使用特殊子弹消息
	public static string UNUSESPECIALBULLET="UnUseSpecialBullet";
	//显示特殊子弹UI
	public static string UPDATESPECIALBULLET="UPDATESPECIALBULLET";
	//消费购买
	public static string BUYITEMS = "BuyItems";

	//技能升级
	public static string UPDATESKILL = "UPDATESKILL";
	/// <summary>
	/// Value is the camelCase "updatePlayerSkill", unrelated in spelling to UPDATESKILL's
	/// "UPDATESKILL"; SHOW_BIG_SKILL on the next line also uses camelCase, "showBigSkill".
	/// </summary>
	public static string PLAYSKILLUPDATE="updatePlayerSkill";
	public static string SHOW_BIG_SKILL="showBigSkill";


	/// <summary>
	/// The keys from here to UITHROWGRENADE use their field names as values; UILEFTMOVE and
	/// UIRIGHTMOVE are separate strings from LEFTMOVE ("LeftMove") and RIGHTMOVE ("RightMove") near
	/// the top.
	/// </summary>
	public static string GETUISLIP="GETUISLIP";
	public static string UILEFTSLIP="UILEFTSLIP";
	public static string UIRIGHTSLIP="UIRIGHTSLIP";
	public static string UILEFTMOVE="UILEFTMOVE";
	public static string UIRIGHTMOVE="UIRIGHTMOVE";
	/// <summary>
	/// UICHANGEWEAPON is distinct from CHANGEWEAPON ("ChangeWeapon"), just as UICROUCH is distinct
	/// from CROUCH ("Crouch").
	/// </summary>
	public static string UICHANGEWEAPON = "UICHANGEWEAPON";
	public static string UIADDBULLET = "UIADDBULLET";
	public static string UICROUCH = "UICROUCH";
	public static string UITAKERPG = "UITAKERPG";
	public static string UITHROWRPG = "UITHROWRPG";
	public static string UITAKEGRENADE = "UITAKEGRENADE";
	public static string UITHROWGRENADE = "UITHROWGRENADE";

	/// <summary>
	/// UIHPEFEECT's value repeats the field name exactly, so a literal must be written
	/// "UIHPEFEECT".
	/// </summary>
	public static string UIADDHP = "UIADDHP";
	public static string UIHPEFEECT = "UIHPEFEECT";
	/// <summary>
	/// NO_REBORN drops the underscore in its value, "NOREBORN"; the other keys down to
	/// CAN_GET_ENERGY keep their field names, underscores included.
	/// </summary>
	public static string NO_REBORN = "NOREBORN";
	public static string NEWLEVEL = "NEWLEVEL";
	public static string WHOKIDNAP = "WHOKIDNAP";
	public static string PEOPLE_ARRIVED = "PEOPLE_ARRIVED";
	/// <summary>
	/// ENERGYRECOVERTIME, ENERGYNETTIME, RETURNENERGYTIME and GET_ENERGY_TIME are four separate
	/// strings, so each energy-timer message is matched on its own.
	/// </summary>
	public static string ENERGYRECOVERTIME = "ENERGYRECOVERTIME";
	public static string ENERGYNETTIME = "ENERGYNETTIME";
	public static string RETURNENERGYTIME = "RETURNENERGYTIME";
	public static string DISABLE_BATTLEUI="DISABLE_BATTLEUI";
    public static string ENEMY_TYPE_COUNT="ENEMY_TYPE_COUNT";
	public static string GET_ENERGY_TIME="GET_ENERGY_TIME";
	public static string CAN_GET_ENERGY="CAN_GET_ENERGY";

	/// <summary>
	/// The start and end keys for this effect differ only by the _END suffix, in both name and
	/// value.
	/// </summary>
	public static string ENEMY_EFFECT_INVICCIBLE="ENEMY_EFFECT_INVICCIBLE";
	public static string ENEMY_EFFECT_INVICCIBLE_END="ENEMY_EFFECT_INVICCIBLE_END";
	//镜头特殊效果开始
	public static string CAMERA_FEATURE_BEGIN="CAMERA_FEATURE_BEGIN";
	//镜头特殊效果结束
	public static string CAMERA_FEATURE_END="CAMERA_FEATURE_END";

	/// <summary>
	/// Of the three board keys, only ENDLESS_BOARD uses its field name as value: GOLDEN_BOARD holds
	/// "GOLDEN_BORAD" and END_PVP_BOARD holds "ENDPVP_BOARD".
	/// </summary>
	public static string ENDLESS_BOARD="ENDLESS_BOARD";
    public static string GOLDEN_BOARD = "GOLDEN_BORAD";
    public static string END_PVP_BOARD="ENDPVP_BOARD";
	//主界面动画消息
	public static string MAINUI_ANIM="MAINUI_ANIM";

	/// <summary>
	/// BATTLEGROUNDCENTER ("BattleGroundCenter") and ROTATETOCENTER ("RotateToCenter") are separate
	/// keys with PascalCase values.
	/// </summary>
	public static string BATTLEGROUNDCENTER="BattleGroundCenter";
	public static string ROTATETOCENTER="RotateToCenter";

	/// <summary>
	/// From SAVE_END down to SETSCORE the values are PascalCase with underscores removed, e.g.
	/// SAVE_END holds "SaveEnd" and PLAYER_FIRST_ARRIVED holds "PlayerFirstArrived".
	/// </summary>
	public static string SAVE_END="SaveEnd";

	public static string PLAYER_FIRST_ARRIVED="PlayerFirstArrived";

	public static string ENEMY_HIT_EFFECT="EnemyHitEffect";

	public static string SHOW_BULLETEFFECT="ShowBulletEffect";

	/// <summary>
	/// CREATE_RPG ("CreateRpg") is separate from RPG_FIRE ("RPGFire") and RPGALERT ("RpgAlert");
	/// RPG is capitalised differently in each value.
	/// </summary>
	public static string CREATE_RPG="CreateRpg";

	/// <summary>
	/// Value "ReleasSkill" repeats the field name's spelling exactly.
	/// </summary>
	public static string RELEASSKILL="ReleasSkill";

	public static string CREATE_AVATARBOMB="CreateAvatarBomb";

	//黄金风暴奖励增加
	public static string SETSCORE="SetScore";
	/// <summary>
	/// From SENDPOP to PLAYER_ONLYDEAD the case varies by field: PLAYER_HURT, SHOW_ZOMBIE_ATTACK
	/// and HAND_ATTACK hold PascalCase values while DEBUFF_CREATE, DOPATHHANDLE and ROLESTATE hold
	/// their capitalised names, so each literal has to be copied from its field.
	/// </summary>
	public static string SENDPOP="SendPop";
	public static string GUIDSKILL="GuidSkill";
	public static string PLAYER_HURT="PlayerHurt";
	/// <summary>
	/// ZOMBIEEXPLOSION_CREATE holds its own name and is distinct from EXPLOSION_CREATE and
	/// PVP_EXPLOSION_CREATE, so the three explosion keys never match one another.
	/// </summary>
	public static string ZOMBIEEXPLOSION_CREATE="ZOMBIEEXPLOSION_CREATE";
	public static string DEBUFF_CREATE="DEBUFF_CREATE";
	public static string SHOW_ZOMBIE_ATTACK="ShowZombieAttack";
	public static string DOPATHHANDLE="DOPATHHANDLE";
	public static string ROLESTATE="ROLESTATE";
	/// <summary>
	/// Value "HandAttack" is a different string from ZOMBIEHAND's "ZOMBIEHAND".
	/// </summary>
	public static string HAND_ATTACK="HandAttack";
	public static string SDKPAYHANDLE="SDKPAYHANDLE";
	public static string LOCATIONGOODS="LOCATIONGOODS";
	public static string PLAYER_ONLYDEAD="PLAYER_ONLYDEAD";

	//引导第一关结束
	public static string LEVEL1_GUID_OVER="level1GuideOver";
	//下一关
	public static string NEXT_LEVEL="next_level";
	/// <summary>
	/// These four keys hold their field names in lower case, e.g. SET_CHANGE_WPN holds
	/// "set_change_wpn".
	/// </summary>
	public static string PLAYER_DOWN_ACTION="player_down_action";
	public static string PLAYER_UN_LOCK="player_un_lock";
	public static string SET_CHANGE_WPN="set_change_wpn";
	public static string SET_ZHUNXIN="set_zhunxin";

	public static string LASTBULLETSECOND="LASTBULLETSECOND";
	/// <summary>
	/// GOLDEFFECTCREATE and GOLDEFFECTADD differ only in their last word, in both name and value.
	/// </summary>
	public static string GOLDEFFECTCREATE="GOLDEFFECTCREATE";
	public static string GOLDEFFECTADD="GOLDEFFECTADD";
	/// <summary>
	/// SETDATA holds "SetData", a separate string from SETCOLLECTDATA's "SetCollectData".
	/// </summary>
	public static string SETDATA="SetData";
	//关卡完成排名动画结束
	public static string REFRESH_ENDLESS_AWARD="REFRESH_ENDLESS_AWARD";
	//呼吸手掌
	public static string SET_HAND="set_hand";

	/// <summary>
	/// From here to SET_MAX_HP most values are lowercase snake_case; COMMIT_SCORE and
	/// MONEY_ACTIVITY_UPDATE_UI are the capitalised exceptions.
	/// </summary>
	public static string COMMIT_SCORE="COMMIT_SCORE";
	public static string CHANGE_SIGN_TIPS = "change_sign_tips";
	public static string CHANGE_SIGN_UI = "change_sign_ui";
	public static string START_BORN = "start_born";
	public static string UPDATE_SIGNIN_IMG = "update_signin_img";
	
	public static string MONEY_ACTIVITY_UPDATE_UI="MONEY_ACTIVITY_UPDATE_UI";
	public static string CHANGE_MONEY_ACTIVITY_TIPS="change_money_activity_tips";
	
	/// <summary>
	/// OPEN_BIG_DIAMOND and CHANGE_DIAMOND are separate lowercase keys, distinct again from
	/// OPEN_MONEY_ACTIVITY below.
	/// </summary>
	public static string OPEN_BIG_DIAMOND="open_big_diamond";
	
	public static string CHANGE_DIAMOND = "change_diamond";
	
	//充值送钻石
	public static string OPEN_MONEY_ACTIVITY = "open_money_activity";
	
	//打兵马俑直升机闪
	public static string PLAY_HELICOPTER_FLASH = "play_helicopter_flash"; 
	
	//更新我的手
	public static string UPDATE_BACK_HAND = "update_back_hand";

	//设置pvp召唤出僵尸的敌人
	public static string SET_ENEMY_OTHER_DATA ="set_enemy_other_data";

	//刷新主界面的荣誉值
	public static string UPDATE_PVP_SUECCESS_HONOR="update_pvp_success_honor";
	//刷新pvp段位
	public static string DIVISION_UPDATE="division_update";
	/// <summary>
	/// Value "pvp_show_treasurydestroy" keeps the field name in lower case.
	/// </summary>
	public static string PVP_SHOW_TREASURYDESTROY="pvp_show_treasurydestroy";
	//上传弹道id
	public static string POSTBALLISTIC_ID="post_ballistic_id";
	
	//刷新卡牌
	public static string UPDATE_CARDBOARD="update_cardboard";
	//刷新战报
	public static string UPDATE_NOTICE="update_notice";
	//基地被抢电话公告 跟update_notice一样
	public static string BASE_ROBBED_NOTICE="base_robbed_notice";

    //主界面刷新
    public static string SHOW_UPDATE = "show_update";
    //检测强制升级
    public static string CHECK_VERSION_UPDATE = "check_version_update";
	//战备值激活哨塔关闭
	public static string  ACTIVATE_DEFENSE_NOTICE="activate_defense_notice";
	//激活金融等级
	public static string REFRESH_FINANCE_LEVEL="refresh_finance_level";
	//刷新手机活动状态
	public static string  REFRESH_COLLECTION_ACT="refresh_collection_act";
	/// <summary>
	/// REFRESH_TURN_ACT sits beside REFRESH_COLLECTION_ACT; their values differ only in the middle
	/// word.
	/// </summary>
	public static string  REFRESH_TURN_ACT="refresh_turn_act";
	//上报手机收集数值
	public static string  PHONE_UPLOAD_COLLECTION="phone_upload_collection";
	//上报手机pvp数值
	public static string  PHONE_UPLOAD_PVP="phone_upload_pvp";
	//重置角色技能CD
	public static string SKILL_CD="skill_cd";

	//*! 主界面特定显示底图更改
	public static string SHOW_BUTTON_HIGHLIGHT="show_button_highlight";

	//换角色
	public static string CHANG_CHARACTER="change_character";

	//UI 图片更改
	public static string REFRESH_QQ = "refresh_qq";
	public static string CLOSE_QQ = "close_qq";

	//武器UI 无人机的显示
	public static string GET_UI_DRONE = "get_ui_drone";

    //切换射击模式
    public static string UI_SWITCH_MODE = "ui_switch_mode";
    //是否能切换射击模式
    public static string CAN_SWITCH_MODE = "can_switch_mode";
    //UI 显示弱点消息提示文字
    public static string WEAKSPOT_NOTICE ="weakspot_notice";
    /// <summary>
    /// Value "initiate_weakspot" is a separate key from WEAKSPOT_NOTICE above and SHOW_WEAKSPOT_HIT
    /// below.
    /// </summary>
    public static string INITIATE_WEAKSPOT = "initiate_weakspot";
    //显示弱点击中 特效
    public static string SHOW_WEAKSPOT_HIT = "show_weakspot_hit";
    //漂浮敌人 浮空 和不浮空时
    public static string AIR_BORNE = "air_borne";
    /// <summary>
    /// DESTROY_AIR_BORNE and AIR_BORNE share the "air_borne" stem, but GET_AIR_BORNE holds
    /// "get_air_brone", so a literal built from the field name would not match it.
    /// </summary>
    public static string DESTROY_AIR_BORNE = "destroy_air_borne";
    public static string GET_AIR_BORNE = "get_air_brone";
	/// <summary>
	/// INVINCIBLE ("invincible") is separate from the ENEMY_EFFECT_INVICCIBLE pair above, which
	/// keeps its own capitalised spelling.
	/// </summary>
	public static string INVINCIBLE = "invincible";
    public static string BOSS_HURT = "boss_hurt";
    /// <summary>
    /// SHOW_WEAKSPOT holds "show_weakpoint", not "show_weakspot", so it also differs from
    /// SHOW_WEAKSPOT_HIT's "show_weakspot_hit".
    /// </summary>
    public static string SHOW_WEAKSPOT = "show_weakpoint";
	/// <summary>
	/// Value has a capital B, "refresh_level_infoBoard", and because equality is case-sensitive
	/// that exact casing is needed.
	/// </summary>
	public static string  REFRESH_LEVEL_INFOBOARD="refresh_level_infoBoard";

    /// <summary>
    /// REFRESH_LEVEL holds "refresh_level", which is a prefix of REFRESH_LEVEL_INFOBOARD's value
    /// but a different string.
    /// </summary>
    public static string REFRESH_LEVEL= "refresh_level";	
	//自定义确认事件
	public static string CUSTOM_CONFIRM="custom_confirm";	

	/// <summary>
	/// REFRESH_DRONE and the drone skill keys after it are separate from GET_UI_DRONE above, each
	/// with its own lowercase value.
	/// </summary>
	public static string REFRESH_DRONE = "refresh_drone";
	//无人机技能释放
	public static string CREATE_DRONE_SKILL="create_drone_skill";	
	public static string SHOW_DRONE_SKILL_EFFECT="show_drone_skill_effect";	
	public static string SHOW_DRONE_SKILL_TEXT="show_drone_skill_text";	
	
	//设置角色最大血量
	public static string SET_MAX_HP="set_max_hp";
	/// <summary>
	/// These three return to capitalised values equal to their field names.
	/// </summary>
	public static string WEAPONCOMPOSITION_SELL ="WEAPONCOMPOSITION_SELL";	
	public static string  SHOWBACKGROUND_3D="SHOWBACKGROUND_3D";	
	public static string  HIDEBACKGROUND_3D="HIDEBACKGROUND_3D";	


	/// <summary>
	/// ATTENDMONTHDAY through SCENEITEMDESTROY use PascalCase values, except LEFTBUTTON and
	/// RIGHTBUTTON, which hold their capitalised names and differ from LEFTMOVE's "LeftMove".
	/// </summary>
	public static string ATTENDMONTHDAY="AttendMonthDay";
	public static string DROPDOWN="DropDown";
	public static string COLLECTDROPITEM="CollectDropItem";
	public static string LEFTBUTTON="LEFTBUTTON";
	public static string RIGHTBUTTON="RIGHTBUTTON";
	public static string COLLECTITEMEFFECTCREATE="CollectItemEffectCreate";
	public static string SETCOLLECTDATA="SetCollectData";
	public static string SCENEITEMCREATE="SceneItemCreate";
	public static string SCENEITEMDESTROY="SceneItemDestroy";
	
	public static string ADDTEMPITEM="AddTempItem";
	public static string CHOOSEACTITEM="ChooseActItem";
	public static string STOPMOVE="StopMove";
	/// <summary>
	/// INSTANTIATE holds "Instantiate", a different string from POOLMANAGERADD's "vp_PoolManager
	/// Instantiate".
	/// </summary>
	public static string INSTANTIATE="Instantiate";
	
	/// <summary>
	/// The field CHANGEWINDOWSIZ has no final E, but its value is the full "ChangeWindowSize";
	/// CHANGEWINDOWSIZEND holds "ChangeWindowSizeEnd".
	/// </summary>
	public static string CHANGEWINDOWSIZ="ChangeWindowSize";
	public static string CHANGEWINDOWSIZEND="ChangeWindowSizeEnd";
	public static string POPUPWINDOWMATERIAL="PopupWindowMaterial";
	
	public static string REMOVE_PARACHUTE="Remove_Parachute";
	public static string DROP_PROPS_REWARD="Drop_props_reward";
	/// <summary>
	/// CREATA_DROP_PROPS_REWARD holds "Create_Drop_props_reward", mixing capital and lower-case
	/// words, and differs from DROP_PROPS_REWARD's "Drop_props_reward" only by the Create_ prefix.
	/// </summary>
	public static string CREATA_DROP_PROPS_REWARD="Create_Drop_props_reward";
	
	
	//新手见面礼
	public static string GETFIRSTGRENADE="GetFirstGrenade";
	/// <summary>
	/// Values here are PascalCase, and underscored fields keep their underscores between
	/// capitalised words, e.g. WEAPON_SHOW holds "Weapon_Show" and HIT_HEAD_EFFECT holds
	/// "Hit_Head_Effect".
	/// </summary>
	public static string GETFIRSTWEAKSPOT="GetFirstWeakSpot";
	public static string GETWEAPONFREE ="GetWeaponFree";
	public static string WEAPON_SHOW="Weapon_Show";
	public static string HIT_HEAD_EFFECT="Hit_Head_Effect";
	
	/// <summary>
	/// SHOWSHOTHOSTAGE holds "ShotHostage", without the Show prefix.
	/// </summary>
	public static string SHOWSHOTHOSTAGE="ShotHostage";
	public static string MODE_DESCRIBE="Mode_Describe";
	/// <summary>
	/// SETBACKBTNIMAGE holds the camelCase "setBackBtnImage".
	/// </summary>
	public static string SETBACKBTNIMAGE="setBackBtnImage";
	//精英模式
	public static string GET_TURRET="get_turret";
	/// <summary>
	/// GET_BARREL and TURRET_FIRE_F hold their field names in lower case.
	/// </summary>
	public static string GET_BARREL="get_barrel";
	public static string TURRET_FIRE_F="turret_fire_f";

    /// <summary>
    /// VEHICLE_SUCCESS ("vehicle_success") and VEHICLE_GAME_SUCCESS ("vehicle_game_success") are
    /// separate keys, as are VEHICLE_EFFECT and VEHICLE_EFFECT_CLOSE.
    /// </summary>
    public static string VEHICLE_SUCCESS= "vehicle_success";
    public static string VEHICLE_GAME_SUCCESS = "vehicle_game_success";
	public static string VEHICLE_FAIL="vehicle_fail";
	public static string VEHICLE_EFFECT="vehicle_effect";
	public static string VEHICLE_EFFECT_CLOSE="vehicle_effect_close";
    /// <summary>
    /// SHOT_AIRBORNE holds "shot_airborne" with no underscore inside airborne, unlike the
    /// "air_borne" keys.
    /// </summary>
    public static string SHOT_AIRBORNE = "shot_airborne";
	
	//Pvp
	public static string PVP_BORN="pvp_born";
	
	/// <summary>
	/// COUNTDOWNSTR and COUNTDOWNEND use PascalCase values, "CountDownStr" and "CountDownEnd".
	/// </summary>
	public static string COUNTDOWNSTR="CountDownStr";
	public static string COUNTDOWNEND="CountDownEnd";
	public static string CHANGE_PVP_COUNT="change_pvp_count";

    /// <summary>
    /// The field name itself is PascalCase, and its value is the camelCase "getPlayerBattleState".
    /// </summary>
    public static string GetPlayerBattleState = "getPlayerBattleState";
    /// <summary>
    /// PVP_OVER holds "pvp_success", not a form of its field name.
    /// </summary>
    public static string PVP_OVER="pvp_success";

    public static string REFRESH_PVP_DEBUG = "refresh_pvp_debug";

	/// <summary>
	/// Keeps its capitalised name as value and differs from EXPLOSION_CREATE only by the PVP_
	/// prefix.
	/// </summary>
	public static string PVP_EXPLOSION_CREATE = "PVP_EXPLOSION_CREATE";

	/// <summary>
	/// MODEMAINTAG holds "ModelLabelMainuiTag", which does not follow its field name.
	/// </summary>
	public static string MODEMAINTAG="ModelLabelMainuiTag";

	//矿战列表刷新
	public static string PVPREQUESTLIST="pvpRequest_list";
	//矿战血瓶
	public static string PVPABLOOD="pvpABlood";
	//矿战 拿枪状态不切换到镜架状态
	public static string NO_SNIPER="NO_SNIPER";

	//自动射击取消
	public static string CANCEL_SHOOT="cancelShoot";

	//终端reset
	public static string RESUME_SHOOT="resumeShoot";

	/// <summary>
	/// REFRESH_SEVENDAY and CLOSE_PHONE hold their capitalised field names.
	/// </summary>
	public static string REFRESH_SEVENDAY="REFRESH_SEVENDAY";

	public static string CLOSE_PHONE="CLOSE_PHONE";

	//刷新小于5个关卡列表
	public static string SHOW_PVP_ACTIVITY_BANNER = "showPvpActivityBanner";

	//刷新小于5个关卡列表
	public static string OpenPvpEventPanel = "OpenPvpEventPanel";

	//显示设置的武器
	public static string SET_WEAPON_SHOW_STATUS = "set_weapon_show_status";
	
}

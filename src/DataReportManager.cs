/*
 * Turns game-side enum values and integers into readable Chinese labels, using parallel string
 * tables, and passes them to the analytics wrappers DREvent, DRCoin, DRItem, DCItem,
 * DCVirtualCurrency and the TDGA classes through the static instance. Purchase reports go from
 * DataEyeForBuy or DataEyeForView into DataEyeForPay. That method maps a BuyManager kind to an
 * item index and a type index with GetIdType, then reports a completed purchase in buyItem or a
 * shown or cancelled offer in ViewItem. Currency changes come in through useGold, getGoldNew,
 * useDiamond, getDiamondNew, GetHonor and UseHonor and end in Lost or Gain, while level progress
 * goes through levelRecord, which in campaign mode also emits a Loading event. Every event is
 * built in the one m_dic dictionary, and POP_PLACE, curSource and orderId carry context from one
 * call to the next. DataReportInit sets up the SDKs only when FunctionSwitch.DATAREPORTCLOSE is
 * false, and the reporting methods do not check that flag themselves.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain class, not a MonoBehaviour, so Unity never creates it; callers reach it through the
/// static instance field. All state, including the shared event dictionary and the remembered popup
/// place, source and order id, lives in instance fields on that one object. Any call made through
/// instance therefore sees values left behind by earlier calls.
/// </summary>
public class DataReportManager
{
    #region 枚举
    

    public enum EN_DOTPOINT
    {
        LevelSelect = 1,
        EnterBattle = 2,
        BattleSuccess = 3,
        ExitBattle = 4,
        BattleSelect = 5,
    }
    /// <summary>
    /// 物品购买
    /// </summary>
    public enum EN_ITEMBUY
    {
       
        /// <summary>
        /// Numbering starts at 1 and each later member is one more than the one before, so a
        /// member's integer value is its index into m_itemBuy, whose slot 0 is an empty string.
        /// Adding, removing or reordering a member needs a matching change at the same position in
        /// m_itemBuy. Otherwise every label after that point shifts by one in the buy, consume and
        /// charge events.
        /// </summary>
        ITEM_WEAPONGOLDAK = 1,//黄金AK
        ITEM_WEAPONFRF2,//FRF2
        ITEM_WEAPONGOLDM82A1,//黄金M82A1
        ITEM_WEAPONAWP,//AWP
        ITEM_WEAPONMG3,//MG3
        ITEM_WEAPONXingHong,//猩红
        ITEM_BUFF,//祝福类
        ITEM_GRENADEX5,//手雷
        ITEM_HEALTHBAGX5,//医疗包
        ITEM_RPGX5,//火箭筒
        ITEM_FINALGUN,//各类抢
        ITEM_ITEMBAG,
        ITEM_JUJIGUN,//AK47
        ITEM_TUJIGUN,//突击抢
        ITEM_GRENADEBUJI,//手雷部集
        ITEM_RPGBUJI,//火箭筒部集
        ITEM_GRENADEPROFESSER,//手雷专家
        ITEM_RPGPROFESSER,//火箭筒专家
        ITEM_NEWBIRDBAG,//新鸟包
        ITEM_REVIVE,//复活
        ITEM_VIP,//VIP
        ITEM_SMALLGOLD,//3元2000金币
        ITEM_BIGGOLD,//6元 11000金币
        ITEM_BIGBigGOLD,//12元 23000金币
        ITEM_VERYBIGGOLD,//18元 42000金币
        ITEM_SMALLDIAMOND,//6钻
        ITEM_BIGDIAMOND,//1000钻
        ITEM_BIGBigDIAMOND,//2000钻
        ITEM_VERYBIGDIAMOND,//3000钻
        ITEM_GRENADE,//手雷
        ITEM_HEALTH,//医疗包
        ITEM_RPG,//火箭炮
        ITEM_DIAMOND,//钻石
        ITEM_GOLD,//金币
        ITEM_PAGM4A1,//pagM4A1
        ITEM_PAGMG4,//PAGMG4
        ITEM_SPECIALBULLET,//特殊弹匣
        ITEM_MAXLEVEL,//满级
        ITEM_CHEAPREBORN,//复活
        ITEM_CHEAPGIFT,//便宜礼包
        ITEM_CUREBAG4,//医疗xN
        ITEM_XUNZHANG,
        ITEM_ZHIZUNXUNZHANG,
        ITEM_WEAPONUP,//武器部件升级
        ITEM_EQUIPUP,//装备部件升级
        ITEM_WEAPONSKILLUP,//武器技能升级
        ITEM_AVARTBOMB,//武神炸弹
        ITEM_PAGSCAR,//PAGSCAR
        ITEM_PAGDRAGON,//PAGDRAGON
        ITEM_PAGJTL,//PAGJTL
        ITEM_WEAPONFAL,//fal
        ITEM_WEAPONKAC,//KAC
        ITEM_WEAPONSVD,//SVD
        ITEM_WEAPONQBU,//QBU
        ITEM_WEAPONRPK,//RPK
        ITEM_SMALLXUNZHANG,
        ITEM_ELITE,//精英材料
        ITEM_NEWSPRINGGIFT,//新春大礼
        ITEM_SUPERDIAMOND,//大钻
        ITEM_SUPERGOLD,//大金
        ITEM_DRAGONGIFT,//龙枪礼包
        ITEM_MARSGIFT,//战神大礼包
        ITEM_FIREGIFT,//攻坚礼包
        ITEM_WHITEENERGYBAG,//白色
        ITEM_GREENENERGYBAG,//绿色
        ITEM_BLUEENERGYBAG,//蓝色
        ITEM_PURPLEENERGYBAG,//紫色
        ITEM_GAOSI,//高斯狙击枪
        ITEM_PHOENIX,//凤枪
        ITEM_GAOSIGIFT,//高斯礼包
        ITEM_DRAGONPHOENIXGIFT,//龙凤合体礼包
        ITEM_WEAPONALLMAX,//枪满级
        ITEM_EQUIPALLMAX,//装备满级
        ITEM_LUCKBAG,//幸运福袋
        ITEM_GOLDONCE,//金币单次抽奖
        ITEM_GOLDTEN,//金币十次抽奖
        ITEM_DIAMONDONCE,//钻石单次抽奖
        ITEM_DIAMONDTEN,//钻石十次抽奖
        ITEM_GOLDEN_1_BUY,//金钱工厂第1次机会购买
        ITEM_GOLDEN_2_BUY,//百发百中第1次机会购买
        ITEM_GOLDSTARADVANCE,//金币升星
        ITEM_DIAMONSTARADVANCE,//钻石升星
        ITEM_PLASMA,//火神炮
        ITEM_CRYSTALGIFT,//星晶礼包
        ITEM_TJCARD,//突击卡包
        ITEM_JJCARD,//狙击卡包
        ITEM_JGCARD,//机关枪卡包
        ITEM_LQGIFT,//龙枪关卡礼包资源获取点
        ITEM_FQGIFT,//凤枪关卡礼包资源获取点
        ITEM_GREENEXPBAG,//绿经验卡包
        ITEM_BLUEEXPBAG,//蓝经验卡包
        ITEM_PURPLEEXPBAG,//紫经验卡包
        ITEM_GSGIFT,//高斯礼包
        ITEM_JIATELINGIFT,//加特林礼包
        ITEM_LEASEAK47,//租赁AK47
        ITEM_HONOR,//荣誉
        ITEM_BASEMATER,//基地能量
        ITEM_PVPCUREBAG,//加血包
        ITEM_HONORDRAGON,//荣誉龙枪
        ITEM_HONORPHOENIX,//凤枪
        ITEM_HONORGAOSI,//高斯
        ITEM_HONORJIATELIN,//加特林
        ITEM_HONORDIANJIANG,//电浆枪
        ITEM_HONORFAL,//FAL
        ITEM_HONORAK47,//AK47
        ITEM_HONORSVD,//SVD
        ITEM_HONORFRF2,//FRF
        ITEM_HONORDSR,//DSR
        ITEM_HONORQBU88,//QBU88
        ITEM_HONORM82A1,//M82
        ITEM_HONORMG3,//MG3
        ITEM_HONORKAC,//KAC
        ITEM_HONORRPD,//RPD
        ITEM_HONORXINGHONG95,//猩红95
        ITEM_HONORHELLCROSSBOW,//地狱弓弩
        ITEM_NINESTARGIFT,//9星
        ITEM_SKILLMAXGIFT,//技能满星
        ITEM_PVPHELTH,//PVP专用医疗包
        ITEM_BASESTONE,//基地能量
        ITEM_HONOR_BASEMATER,//荣誉币购买基地能量礼包
        ITEM_HONOR_PVPCUREBAG,//荣誉币购买PVP医疗包礼包
        ITEM_HONORBIG,//荣誉币大礼包
        ITEM_PVPREBORN,//复活
        ITEM_BASEMATERBIG,//基地成长石
        ITEM_GROWUPGIFT,//成长礼包
        ITEM_FIGHTGIFT,//对战礼包
        ITEM_FIGHTDRAGON,//战龙
        ITEM_BIOGUN,//生物枪
        ITEM_DEFENSESTONE,//基地能量石
        ITEM_TRHEESTAREXCHANGE,//三星换购
        ITEM_FOURSTAREXCHANGE,//四星换购
        ITEM_FIVESTAREXCHANGE,//五星换购
        ITEM_SIXSTAREXCHANGE,//六星换购
        ITEM_LQEXCHANGE,//龙枪换购
        ITEM_GSEXCHANGE,//高斯换购
        ITEM_FQEXCHANGE,//凤枪换购
        ITEM_GUNEXCHANGE,//换购
        ITEM_ELECTROMAGNETIC,//脉冲狙击枪
        ITEM_DRONEGOLD,//无人机金币养成
        ITEM_DRONEDIAMOND,//无人机钻石养成
        ITEM_DRONEREFRESHPERK,//无人机洗练
        ITEM_ENERGYKEY,//能量钥匙
        ITEM_GIVEPROPS,//商店赠送道具
        ITEM_EagleEye,//鹰眼枪
        ITEM_EagleEyeBag, //鹰眼枪碎片礼包
        ITEM_BlackUnicorn,
        ITEM_BlackUnicornBag,
        ITEM_ExchangeGold, //宝石兑换金币
        ITEM_AKeyFullLevel, //装备一键满级
        ITEM_GoldBundle, //黄金枪礼包
        ITEM_CheapBundle, //超值枪礼包        
        ITEM_BattleItem, //战斗补给礼包
        ITEM_WEAPONSDEBRIS,//武器碎片
		/// <summary>
		/// The value GetIdType returns for any BuyManager kind that none of its cases handle. Such
		/// purchases still reach the analytics wrappers, under whatever label sits at this index.
		/// </summary>
		ITEM_UNKNOW//未知物品		
    } 
    /// <summary>
    /// 增加物品来源
    /// </summary>
    public enum EN_ITEMSOURCE
    {
        /// <summary>
        /// Starts the numbering at 1 so that each member indexes m_itemSource, whose slot 0 is
        /// empty. This is also the starting value of POP_PLACE, and DataEyeForBuy puts POP_PLACE
        /// back to it after every purchase report.
        /// </summary>
        ITEM_SHOP = 1,//商店购买
        ITEM_BAG,//礼包开出
        ITEM_BUFF,//上阵购买
        ITEM_COSUME,//游戏消耗
        ITEM_DIALOGOPEN,//付费弹窗
        ITEM_SELL,//出售
        ITEM_LEVELUP,//消耗升级
        ITEM_GIVE,//系统赠送
        ITEM_ENEMYFALL,//关卡掉落
        ITEM_SIGN,//签到获得
        ITEM_ACTIVITY,//运营活动
        ITEM_ENDLESSSORCE,//波次奖励
        ITEM_ENDLESSRANK,//无尽排名
        ITEM_MISSION,//任务奖励
        ITEM_EXCHANGE,///兑换获得
        ITEM_FIGHT,///关卡内购买
        ITEM_STARS,///通关星级奖励
        ITEM_WEAPON,//武器界面内购买
        ITEM_successPush,//胜利结算前弹出
        ITEM_failPush, //失败复活框消失后弹出
        ITEM_shopPush,//进入商城页面弹出
        ITEM_returnPush,//返回主界面弹出
        ITEM_enterPush,//非新用户第一次进入主界面弹出
        ITEM_endnessPush,//进入无尽排行榜界面弹出
        ITEM_golden_1Push,//黄金工厂结算弹出
        ITEM_golden_2Push,//百发百中结算弹出
        ITEM_golden_3Push,//僵尸结算弹出
        ITEM_GUID,//新手引导
        ITEM_NOSTRENGTH,//体力不足 弹出
        ITEM_EQUIPUPGRADE,//装备部件升级
        ITEM_WEAPONUPGRADE,//武器部件升级
        ITEM_WEAPONUPSTAR,//武器升星
        ITEM_WEAPONBREAK,// 武器突破
        ITEM_WEAPONSKILL,//武器技能
        ITEM_MAINDIAMOND,//主界面钻石
        ITEM_MAINGOLD,//主界面金币
        ITEM_MAINGIFT,//主界面左侧礼包
        ITEM_7DAYSIGNIN,//7天连续签到
        ITEM_GOLDENFIGHT,//赏金奖励获得
        ITEM_GOLDLOTTERYONCE,//金币靶场单次抽奖
        ITEM_GOLDLOTTERYTEN,//金币靶场十次抽奖
        ITEM_DIAMONDLOTTERYONCE,//钻石靶场单次抽奖
        ITEM_DIAMONDLOTTERYTEN,//钻石靶场十次抽奖
        ITEM_GOLDLUCKY,//金币靶场幸运宝箱
        ITEM_DIAMONDLUCKY, //钻石靶场幸运宝箱
        ITEM_SUPPLY,//漏单补给
        ITEM_WEALTHACTIVITY,//理财活动
        ITEM_SERVERGET,//服务器连接获取
        ITEM_HONORSHOP,//荣誉商店
        ITEM_BASE,//基地
        ITEM_HONORRANKDAY,//荣誉奖励-天排名
        ITEM_HONORRANKWEEK,//荣誉奖励-周排名
        ITEM_HONORSCORE,//荣誉奖励-段位
        ITEM_PVPAYSN_SUCCESS_PUSH,//PVP胜利结算弹出
        ITEM_PVPAYSN_FAILE_PUSH,//PVP失败结算弹出
        ITEM_PVPFIGHT,//PVP关卡内购买    
        ITEM_PVPFIGHTFALL,///PVP关卡掉落
        ITEM_FRAGSELL,//碎片出售
        ITEM_FRAGCOMPOSITION,//碎片合成
        ITEM_MAININTERFACE,//主界面
        ITEM_BASEINTERFACE,//基地界面
        ITEM_PVPINTERFACE, //PVP界面
        ITEM_CARDBOARD,//翻牌
        ITEM_PLUNDER,//碎片掠夺
        ITEM_BASEROB,//基地掠夺
        ITEM_COLLECTION_ACTIVITY,// 收集活动
        ITEM_ENERYKEY,//能量钥匙
        ITEM_DIAMONDEXCHANGE,//钻石兑换金币
        ITEM_PREPAREINTERFACE,//准备接口
        ITEM_LEVEL,//准备界面
        ITEM_PVP_ACTIViTY,//PVP活动奖励
        ITEM_SPRING_ACTIVITY, //春节活动奖励
        ITEM_PVP_PRODUCTION,//pvp产出
        ITEM_EQUIPMENU,//装备界面
        /// <summary>
        /// curSource starts at this value, and ReportEnterReset puts it back here. CostHonorBuy
        /// therefore labels its event with this source whenever ReportEnter has not been called
        /// since the last reset.
        /// </summary>
        ITEM_WHERE,//未知展示来源
    }
    private string[] m_partLevelUp = new string[]{"", "防具-眼镜", "防具-作战服", "防具-靴子", "防具-手套", "防具-防弹衣"};
    
    /// <summary>
    /// 物品类型
    /// </summary>
    public enum EN_ITEMTYPE
    {
        /// <summary>
        /// Values index m_itemType. GetWeaponsDebris and ConsumeWeaponsDebris read slot
        /// ITEM_WEAPONSDEBRIS, so renumbering this enum changes their category text.
        /// </summary>
        ITEM_WEAPON = 1,//武器
        ITEM_BAG,//礼包
        ITEM_MONEY,//虚拟币
        ITEM_ITEM,//关卡道具
        ITEM_WEAPONPART,//枪械部件
        ITEM_EQUIP,//装备部件
        ITEM_MEDAL,//勋章
        ITEM_SPECIALCLIP,//特种弹夹
        ITEM_OTHER,//其他提升
        ITEM_SKILL,//技能
        ITEM_CHEAP,//特惠
        ITEM_LEASE,//租赁
        ITEM_WEAPONSDEBRIS,//武器碎片
		/// <summary>
		/// The type half of GetIdType's fallback pair, paired with EN_ITEMBUY.ITEM_UNKNOW for kinds
		/// the switch does not list.
		/// </summary>
		ITEM_UNKNOW,//未知
    }

    public enum EN_PART_TYPE
    {
        EYE = 1,
        BDU,
        SHOES,
        GLOVE,
        ARMOR,
    }
    
    public enum EN_PAY_WAY
    {
        SHOP_PAY_NULL = 0,
        /// <summary>
        /// 商店购买钻石200点
        /// </summary>
        SHOP_DIAMOND_200    = 1,
        /// <summary>
        /// 商店购买钻石1000点
        /// </summary>
        SHOP_DIAMOND_1000   = 2,
        /// <summary>
        /// 商店购买钻石2000点
        /// </summary>
        SHOP_DIAMOND_2000   = 3,
        /// <summary>
        /// 商店购买钻石3000点
        /// </summary>
        SHOP_DIAMOND_3000   = 4,
        /// <summary>
        /// 商店购买金币20000个
        /// </summary>
        SHOP_GOLD_20000     = 5,
        /// <summary>
        /// 商店购买金币100000个
        /// </summary>
        SHOP_GOLD_100000    = 6,
        /// <summary>
        /// 商店购买金币200000个
        /// </summary>
        SHOP_GOLD_200000    = 7,
        /// <summary>
        /// 商店购买金币400000个
        /// </summary>
        SHOP_GOLD_300000    = 8,
        /// <summary>
        /// 商店购买突击步枪礼包
        /// </summary>
        SHOP_TUJI           = 9,
        /// <summary>
        /// 商店购买狙击步枪礼包
        /// </summary>
        SHOP_JUJI           = 10,
        /// <summary>
        /// 商店购买机关抢礼包
        /// </summary>
        SHOP_ZHONGJI        = 11,
        /// <summary>
        /// 商店购买道具礼包
        /// </summary>
        SHOP_ITEM          = 12,
        /// <summary>
        /// 商店购买炸弹杀伤
        /// </summary>
        SHOP_BOMB           = 13,
        /// <summary>
        /// 商店购买火箭筒杀伤
        /// </summary>
        SHOP_BAZOOKA        = 14,
        /// <summary>
        /// 商店购买vip1礼包
        /// </summary>
        SHOP_VIP           = 15,
        /// <summary>
        /// 弹窗复活
        /// </summary>
        POPUP_RESURGENCE    = 16,
        /// <summary>
        /// 弹窗突击步枪礼包
        /// </summary>
        POPUP_TUJI          = 17,
        /// <summary>
        /// 弹窗狙击步枪礼包
        /// </summary>
        POPUP_JUJI          = 18,
        /// <summary>
        /// 弹窗机关抢礼包
        /// </summary>
        POPUP_ZHONGJI       = 19,
        /// <summary>
        /// 弹窗道具礼包
        /// </summary>
        POPUP_ITEM         = 20,
        /// <summary>
        /// 弹窗炸弹杀伤
        /// </summary>
        POPUP_BOMB          = 21,
        /// <summary>
        /// 弹窗火箭筒杀伤
        /// </summary>
        POPUP_BAZOOKA       = 22,
        /// <summary>
        /// 弹窗金币补给
        /// </summary>
        POPUP_GOLD_GIB      = 23,
        /// <summary>
        /// 弹窗钻石补给
        /// </summary>
        POPUP_DIAMOND_BIG   = 24,
        /// <summary>
        /// 弹窗vip
        /// </summary>
        POPUP_VIP          = 25,
        POP_UP_NEWBIE = 26,
        POP_UP_BOMB_PROFESSER = 27,
        POP_UP_BAZOOKE_PROFESSER = 28,
        POP_UP_EQUIP_MAXLEVEL = 29,
        POP_UP_WEAPON_MAXLEVEL = 30,
        POP_UP_CHEAPGIFT = 31,
        POP_UP_CHEAPREBORN = 32,
        POP_UP_CUREBAG = 33,
        POP_UP_EQUIP_ALLMAX = 34,
        POP_UP_WEAPON_ALLMAX = 35,		
    } 

    //失败原因
    private string[] m_failReason = new string[]{"","玩家死亡","主动退出","主动重玩","超时失败","成功","关卡进入","直接进入","进入战斗场景","成功结算退出","退出到选关界面" };
    //物品购买
    private string[] m_itemBuy = new string[] { "" , "黄金AK", "老兵FRF2", "黄金巴雷特M82A1", "AWP", "MG3", "猩红", "上阵祝福","上阵手雷X10","上阵医疗包X4", "上阵火箭筒X10", "AK47礼包", "道具补给礼包￥8", "狙击枪神礼包￥8", "突击枪神礼包￥8", "手雷补给礼包￥2", "火箭筒补给礼包￥2", "手雷专家礼包￥6", "火箭筒专家礼包￥6", "新兵礼包￥2", "复活礼包￥2", "VIP大礼包￥6", "20000黄金￥2", "110000黄金￥10", "230000黄金￥20", "420000黄金￥29", "70钻石￥6", "150钻石￥12", "1500钻石￥15", "435钻石￥29", "手雷", "医疗包", "火箭筒", "钻石", "金币", "领取武器-M4A1", "领取武器-MG4", "特殊弹夹", "部件满级", "首次复活￥0.1", "超值礼包￥0.1", "医疗包补给￥4", "勋章礼包", "至尊勋章礼包", "武器升级", "装备升级", "武器技能升级", "火神炮", "领取武器-SCAR", "领取武器-DRAGON", "领取武器-JTL", "武器商店-FAL", "武器商店-KAC", "武器商店-SVD", "武器商店-QUB", "武器商店-RPK","勋章补给￥0.1","限时1折礼包","新春礼包￥29","7700钻石￥50","770000黄金￥50",
                                                             "龙枪礼包￥60","战神礼包￥120","火神战斗礼包","白色能量包","绿色能量包","蓝色能量包","紫色能量包","武器商店-高斯狙击枪","武器商店-龙凤呈祥.凤","高斯狙神","龙凤呈祥套装","整枪所有部件满级","装备所有部件满级","红包",
                                                             "金币单次抽奖","金币十次抽奖","钻石单次抽奖","钻石十次抽奖","金钱工厂购买1次机会","百发百中购买1次机会","金币升星","钻石升星","电浆枪","晶体包","突击枪卡包","狙击枪卡包","机关枪卡包","非大额龙枪礼包","非大额凤枪礼包","绿色经验卡包","蓝色经验卡包","紫色经验卡包","黄金巴雷特礼包","加特林礼包","黄金AK47租赁",
                                                             "荣誉商店道具-荣誉币礼包-RMB","荣誉商店道具-基地升级材料-RMB","荣誉商店道具-PVP医疗包-RMB","荣誉商店枪械-龙枪","荣誉商店枪械-凤枪","荣誉商店枪械-高斯狙击枪","荣誉商店枪械-加特林","荣誉商店枪械-电浆枪","荣誉商店枪械-FAL","荣誉商店枪械-AK47","荣誉商店枪械-SVD","荣誉商店枪械-FRF2","荣誉商店枪械-DSR","荣誉商店枪械-QBU88","荣誉商店枪械-黄金巴雷特M82A1","荣誉商店枪械-MG3","荣誉商店枪械-KAC","荣誉商店枪械-RPD","荣誉商店枪械-猩红95","荣誉商店枪械-地狱烈弩",
                                                             "9星礼包","技能满星礼包","道具-PVP医疗包","道具-基地能量石","基地升级材料-荣誉币","PVP医疗包-荣誉币","大额荣誉币","2元复活 PVP专用","25元基地成长石","1元成长礼包","25元对战礼包","战龙","生物枪",
                                                             "防御成长石X5","三星换购","四星换购","五星换购","六星换购","龙枪换购","高斯换购","凤枪换购","换购","脉冲狙击枪","无人机金币养成","无人机钻石养成","无人机洗练",
                                                             "能量钥匙","商店赠送道具","鹰眼枪", "鹰眼枪礼包", "黑麒麟","黑麒麟礼包","宝石兑换金币","装备武器一键升级","黄金枪礼包","超值枪礼包","战斗补给礼包￥4","武器碎片","未知物品"};
    //物品类型
    private string[] m_itemType = new string[] { "","武器","礼包","虚拟币","关卡道具",
                                                "枪械部件","装备部件","勋章","特种弹夹",
                                                "其他提升","技能","特惠","租赁","武器碎片","未知"};
    //物品获得方式
    private string[] m_itemSource = new string[] { "" ,"商店购买","礼包开出","上阵购买","游戏消耗",
                                                  "付费弹窗","出售","升级消耗","系统赠送",
                                                  "关卡掉落","签到获得","运营活动","波次奖励","无尽排名",
                                                  "任务奖励","兑换获得","关卡内购买","通关星级奖励","武器界面内购买",
                                                  "胜利结算前弹出","失败复活框消失后弹出","进入商城页面弹出","返回主界面弹出","非新用户第一次进入主界面弹出","进入无尽排行榜界面弹出","黄金工厂结算弹出","百发百中结算弹出","僵尸结算弹出",
                                                  "新手引导","体力不足","装备部件升级","武器部件升级","武器升星","武器突破","武器技能",
                                                  "主界面钻石","主界面金币","主界面左侧礼包",
                                                  "7天连续签到","赏金奖励获得","金币靶场单次抽奖","金币靶场十次抽奖","钻石靶场单次抽奖","钻石靶场十次抽奖","金币靶场幸运宝箱","钻石靶场幸运宝箱","漏单补给","理财活动","服务器连接","荣誉商店","基地","荣誉奖励-天排名",
                                                  "荣誉奖励-周排名","荣誉奖励-段位", "PVP胜利结算弹出","PVP失败结算弹出","PVP关卡内购买","PVP关卡掉落",
                                                  "碎片出售","碎片合成",
                                                  "主界面","基地界面","PVP界面","翻牌","碎片掠夺","基地掠夺","收集活动","能量钥匙","钻石兑换金币","准备接口","准备界面","PVP活动奖励","春节活动奖励","PVP产出","装备界面","未知展示"};

    //物品货币类型
    private string[] m_moneyType = new string[] { "","钻石","RMB","金币","荣誉币"};
    /// <summary>
    /// Uses the same numbering as m_moneyType and as the mtype values in Lost and Gain: 1
    /// diamond, 2 RMB, 3 gold, 4 honor coin.
    /// </summary>
    public enum EN_MONEYTYPE
    {
        MONEY_DIAMOND = 1,
        MONEY_RMB,
        MONEY_GOLD,
        MONEY_HONOR,
    }
    //Loading点
    private string[] m_loadingType = new string[]{ "进入游戏开始loading","进入场景","胜利点击下一关","胜利返回","失败重玩","失败返回" };
    
    /// <summary>
    /// The only one of these enums that starts at 0, because m_loadingType has no empty first slot.
    /// Loading indexes that table with the raw value: EnterGameStart reads element 0 and
    /// FailureReturn reads element 5, the last one.
    /// </summary>
    public enum EN_LOADINGTYPE
    {
        EnterGameStart = 0,//进入游戏开始loading
        EnterScene = 1,//进入场景
        WinNextLevel = 2,//胜利点击下一关
        VictoryReturn = 3,//胜利返回
        FailureReplay = 4,//失败重玩
        FailureReturn = 5,//失败返回
    }
    
    /// <summary>
    /// Values 1 to 10 index m_failReason, whose slot 0 is empty. levelRecord treats ENTER as a
    /// mission start and SUCESS as a completion. Every other value, including NEXTENTER,
    /// ENTER_BATTLE, SUCCESS_BACK and BACK_LEVEL, is passed to TDGAMission.OnFailed with its label.
    /// In campaign mode the value also chooses which Loading event follows.
    /// </summary>
    public enum EN_LEVELFAIL
    {
        FAIL_DEAD = 1,
        FAIL_EXIT,
        FAIL_RESET,
        FAIL_TIMEOVER,
        SUCESS,
        ENTER,
        NEXTENTER,
        ENTER_BATTLE,
        SUCCESS_BACK,
        BACK_LEVEL,
    }
    #endregion
    #region 成员变量

    #region 单例
    /// <summary>
    /// Created by the class's static initialisation, which also runs the instance field
    /// initialisers, including GameBeginTime. Every reporting call in the game goes through this
    /// object.
    /// </summary>
    public static readonly DataReportManager instance = new DataReportManager();
    #endregion
    //商店购买总表
    private Dictionary<string, string> m_dic = new Dictionary<string, string>();
    //触发弹窗的位置
    public EN_ITEMSOURCE POP_PLACE = EN_ITEMSOURCE.ITEM_SHOP;
    /// <summary>
    /// The screen or source that CostHonorBuy reports as its origin. It is set by ReportEnter and
    /// restored to ITEM_WHERE by ReportEnterReset, and it stays unchanged between those calls, so
    /// one ReportEnter covers any number of honor-shop buys.
    /// </summary>
    private EN_ITEMSOURCE curSource = EN_ITEMSOURCE.ITEM_WHERE;
    public int STARS_TEMP = 1;
    /// <summary>
    /// Holds the id from the most recent TDGAVirtualCurrency.OnChargeRequest, made by ViewItem with
    /// pay 2, PushView or PushCloseView. buyItem sends it with OnChargeSuccess for RMB purchases.
    /// It stays empty until one of those has run, and each new request overwrites it, so a success
    /// is always paired with the latest request.
    /// </summary>
    private string orderId = string.Empty;
    /// <summary>
    /// Set once when the instance is built; nothing in this class assigns it again. levelRecord
    /// reports Time.time minus this value as the elapsed time. Being public, it can be moved by
    /// outside code to restart that clock.
    /// </summary>
    public float GameBeginTime = Time.time;
    #endregion
    #region 函数

    #region 枪械挑战点
    /// <summary>
    /// 基地
    /// </summary>
    public void BaseLevel(EN_LEVELFAIL reason,int myPower,int enemyPower,int type)
    {
    }

    public void CardBoard(int costHonor, string itemName, int itemNum)
    {
    }

    public void FragCostSell(EN_ITEMSOURCE source, string itemName, int costNum, int getHonor)
    {
    }

    public void FragCostComposition(EN_ITEMSOURCE source, string itemName, int costNum, string weaponName)
    {
    }
    #endregion
    /// <summary>
    /// reason is an EN_ITEMSOURCE value used as an index into m_itemSource. Slot ITEM_WEAPONSDEBRIS
    /// of m_itemType is the weapon-fragment category.
    /// </summary>
    public void GetWeaponsDebris(string debrisName, int num, int reason)
    {
        // reason is an EN_ITEMSOURCE value used directly as an index into m_itemSource. A value of
        // 0 gives the empty label, and anything past the end of the table throws
        // IndexOutOfRangeException before any event is sent.
        string eventId = "pieceadd";
        // Goes through the string overload of GetItemForGame, so the gain is reported both to
        // DRItem.get and as a "pieceadd" custom event whose data3 is the source label.
        GetItemForGame(eventId, debrisName, m_itemType[(int)EN_ITEMTYPE.ITEM_WEAPONSDEBRIS], num, m_itemSource[reason]);
    }
    public void ConsumeWeaponsDebris(string debrisName, int num, int reason)
    {
        // Mirrors GetWeaponsDebris for removal, with the same rule that reason must be a valid
        // index into m_itemSource.
        string eventId = "piececonsume";
        // The string overload of ConsumeItemForGame reports the removal three ways:
        // DCItem.consume, a "piececonsume" custom event, and TDGAItem.OnUse with the fragment name
        // and count.
        ConsumeItemForGame(eventId, debrisName, m_itemType[(int)EN_ITEMTYPE.ITEM_WEAPONSDEBRIS], num, m_itemSource[reason]);
    }
    /// <param name="getNum">碎片获得量</param>
    public void FragGet(string fragName, int getNum, EN_ITEMSOURCE source)
    {        
    }

    public void BaseDevelopment(int level, int stoneLevel)
    {
    }

    public void GunStarUp(string name, int star, int levelall, int skillLevel)
    {
    }

    public void CEChange(string weaponName, int weaponStar, EN_ITEMSOURCE source, int lastCE, int curCE)
    {
    }

    public void UseLeaseGun(string wpnName)
    {
    }
    /// <summary>
    /// 点击购买武器按钮
    /// </summary>
    public void BuyGun(string weaponName, int from)
    {
    }
    /// <summary>
    /// 强化卡点
    /// </summary>
    public void IntensifyCardPoint(string weaponName, int weaponStar, int level)
    {
    }
    public void GetLeaseGun(string itemName, int reason)
    {
    }
    public void EquipLevelUp(int type, int level, EN_MONEYTYPE pay, int moneyCount)
    {
    }

    public void levelGunRecord(string levelId, int failReason)
    {
        
    }


    #region 逻辑
    /// <summary>
    /// 金币和钻石的购买ID对应数据统计ID
    /// </summary>
    private int[] GetIdType(BuyManager.EN_KindType kindId)
    {
        // Returns a two-element array: element 0 is an EN_ITEMBUY value used as an index into
        // m_itemBuy, and element 1 is an EN_ITEMTYPE value used as an index into m_itemType. For
        // example, e_SmallDiamond selects ITEM_SMALLDIAMOND, the 26th member counting from GOLDAK
        // as 1, and ITEM_MONEY, which is 3, so the result is {26, 3}.
        int[] id = new int[2];
        // Both halves start at the unknown values, so a kind that reaches no assignment still
        // yields indexes that exist in both tables.
        EN_ITEMBUY  tempId = EN_ITEMBUY.ITEM_UNKNOW;
        EN_ITEMTYPE tempType = EN_ITEMTYPE.ITEM_UNKNOW;
        switch(kindId)
        {
            //限时
            case BuyManager.EN_KindType.e_SmallDiamond:
                tempId   = EN_ITEMBUY.ITEM_SMALLDIAMOND;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_BigDiamond:
                tempId = EN_ITEMBUY.ITEM_BIGDIAMOND;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_VeryBigDiamond:
                tempId = EN_ITEMBUY.ITEM_VERYBIGDIAMOND;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_AWP:
                tempId = EN_ITEMBUY.ITEM_WEAPONAWP;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_M4A1:
                tempId = EN_ITEMBUY.ITEM_PAGM4A1;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_YellowAK47:
                tempId = EN_ITEMBUY.ITEM_WEAPONGOLDAK;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_FRF2:
                tempId = EN_ITEMBUY.ITEM_WEAPONFRF2;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_YellowM82A1:
                tempId = EN_ITEMBUY.ITEM_WEAPONGOLDM82A1;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_NewBiePre:
                tempId = EN_ITEMBUY.ITEM_NEWBIRDBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_BestPre:
                tempId = EN_ITEMBUY.ITEM_FINALGUN;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_VIPPre:
                tempId = EN_ITEMBUY.ITEM_VIP;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_ItemPre:
                tempId = EN_ITEMBUY.ITEM_ITEMBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_JJPre:
                tempId = EN_ITEMBUY.ITEM_JUJIGUN;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;

            case BuyManager.EN_KindType.e_TJPre:
                tempId = EN_ITEMBUY.ITEM_TUJIGUN;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_ReBornPre:
                tempId = EN_ITEMBUY.ITEM_REVIVE;
                tempType = EN_ITEMTYPE.ITEM_OTHER;
                break;            
            case BuyManager.EN_KindType.e_AntitankPre:                       
                tempId = EN_ITEMBUY.ITEM_GRENADEBUJI;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_rocketPre:
                tempId = EN_ITEMBUY.ITEM_RPGBUJI;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_DSR1:
                tempId = EN_ITEMBUY.ITEM_PAGMG4;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_MG3:
                tempId = EN_ITEMBUY.ITEM_WEAPONMG3;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_XingHang95:
                tempId = EN_ITEMBUY.ITEM_WEAPONXingHong;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_BigBigGold:
                tempId = EN_ITEMBUY.ITEM_BIGBigGOLD;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_BigBigDiamond:
                tempId = EN_ITEMBUY.ITEM_BIGBigDIAMOND;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            //以前的
            case BuyManager.EN_KindType.e_AntitankeProfesser:
                tempId   = EN_ITEMBUY.ITEM_GRENADEPROFESSER;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_RocketProfesser:
                tempId   = EN_ITEMBUY.ITEM_RPGPROFESSER;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_OnceMaxLevel:
                tempId   = EN_ITEMBUY.ITEM_MAXLEVEL;
                tempType = EN_ITEMTYPE.ITEM_OTHER;
                break;
            case BuyManager.EN_KindType.e_KAC:
                tempId = EN_ITEMBUY.ITEM_WEAPONKAC;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_CheapGift:
                tempId   = EN_ITEMBUY.ITEM_CHEAPGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_CheapReborn:
                tempId   = EN_ITEMBUY.ITEM_CHEAPREBORN;
                tempType = EN_ITEMTYPE.ITEM_OTHER;
                break;
            case BuyManager.EN_KindType.e_CureBag:
                tempId   = EN_ITEMBUY.ITEM_CUREBAG4;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_SCAR:
                tempId   = EN_ITEMBUY.ITEM_PAGSCAR;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_DRAGON:
                tempId   = EN_ITEMBUY.ITEM_PAGDRAGON;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_SVD:
                tempId   = EN_ITEMBUY.ITEM_WEAPONSVD;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_QBU:
                tempId   = EN_ITEMBUY.ITEM_WEAPONQBU;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_JTL:
                tempId   = EN_ITEMBUY.ITEM_PAGJTL;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_RPK:
                tempId   = EN_ITEMBUY.ITEM_WEAPONRPK;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_SmallXunZhang:
                tempId   = EN_ITEMBUY.ITEM_SMALLXUNZHANG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_FAL:
                tempId   = EN_ITEMBUY.ITEM_WEAPONFAL;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_ELITE:
                tempId   = EN_ITEMBUY.ITEM_ELITE;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_szBUFF:
                tempId   = EN_ITEMBUY.ITEM_BUFF;
                tempType = EN_ITEMTYPE.ITEM_ITEM;
                break;
            case BuyManager.EN_KindType.e_szCure:
                tempId   = EN_ITEMBUY.ITEM_HEALTHBAGX5;
                tempType = EN_ITEMTYPE.ITEM_ITEM;
                break;
            case BuyManager.EN_KindType.e_szRPG:
                tempId   = EN_ITEMBUY.ITEM_RPGX5;
                tempType = EN_ITEMTYPE.ITEM_ITEM;
                break;
            case BuyManager.EN_KindType.e_szGrenda:
                tempId   = EN_ITEMBUY.ITEM_GRENADEX5;
                tempType = EN_ITEMTYPE.ITEM_ITEM;
                break;
            case BuyManager.EN_KindType.e_EQUIPPART:
                tempId   = EN_ITEMBUY.ITEM_EQUIPUP;
                tempType = EN_ITEMTYPE.ITEM_EQUIP;
                break;
            case BuyManager.EN_KindType.e_WEAPONPARTUP:
                tempId   = EN_ITEMBUY.ITEM_WEAPONUP;
                tempType = EN_ITEMTYPE.ITEM_WEAPONPART;
                break;
            case BuyManager.EN_KindType.e_WEAPONSKILLUP:
                tempId   = EN_ITEMBUY.ITEM_WEAPONSKILLUP;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_AvarBomb:
                tempId   = EN_ITEMBUY.ITEM_AVARTBOMB;
                tempType = EN_ITEMTYPE.ITEM_ITEM;
                break;
            case BuyManager.EN_KindType.e_EQUIPALLMAX:
                tempId   = EN_ITEMBUY.ITEM_EQUIPALLMAX;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_WEAPONALLMAX:
                tempId   = EN_ITEMBUY.ITEM_WEAPONALLMAX;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_NewSpringGift:
                tempId = EN_ITEMBUY.ITEM_NEWSPRINGGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_SuperDiamond:
                tempId = EN_ITEMBUY.ITEM_SUPERDIAMOND;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_SuperGold:
                tempId = EN_ITEMBUY.ITEM_SUPERGOLD;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_DragonGift:
                tempId = EN_ITEMBUY.ITEM_DRAGONGIFT;
                tempType = EN_ITEMTYPE.ITEM_CHEAP;
                break;
            case BuyManager.EN_KindType.e_MarsGift:
                tempId = EN_ITEMBUY.ITEM_MARSGIFT;
                tempType = EN_ITEMTYPE.ITEM_CHEAP;
                break;
            case BuyManager.EN_KindType.e_FireGift:
                tempId = EN_ITEMBUY.ITEM_FIREGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_WhiteEnergyBag:
                tempId = EN_ITEMBUY.ITEM_WHITEENERGYBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_GreenEnergyBag:
                tempId = EN_ITEMBUY.ITEM_GREENENERGYBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_BlueEnergyBag:
                tempId = EN_ITEMBUY.ITEM_BLUEENERGYBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_PurpleEnergyBag:
                tempId = EN_ITEMBUY.ITEM_PURPLEENERGYBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_Gaosi:
                tempId = EN_ITEMBUY.ITEM_GAOSI;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_Phoenix:
                tempId = EN_ITEMBUY.ITEM_PHOENIX;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_GaosiGift:
                tempId = EN_ITEMBUY.ITEM_GAOSIGIFT;
                tempType = EN_ITEMTYPE.ITEM_CHEAP;
                break;
            case BuyManager.EN_KindType.e_DragonPhoenixGift:
                tempId = EN_ITEMBUY.ITEM_DRAGONPHOENIXGIFT;
                tempType = EN_ITEMTYPE.ITEM_CHEAP;
                break;
            case BuyManager.EN_KindType.e_GoldLotteryOnce:
                tempId = EN_ITEMBUY.ITEM_GOLDONCE;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_GoldLotteryTen:
                tempId = EN_ITEMBUY.ITEM_GOLDTEN;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_DiamondLotteryOnce:
                tempId = EN_ITEMBUY.ITEM_DIAMONDONCE;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_DiamondLotteryTen:
                tempId = EN_ITEMBUY.ITEM_DIAMONDTEN;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_Golden_1_Buy:
                tempId = EN_ITEMBUY.ITEM_GOLDEN_1_BUY;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_Golden_2_Buy:
                tempId = EN_ITEMBUY.ITEM_GOLDEN_2_BUY;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_DiamondStarAdvance:
                tempId = EN_ITEMBUY.ITEM_DIAMONSTARADVANCE;
                tempType = EN_ITEMTYPE.ITEM_MONEY;
                break;
            case BuyManager.EN_KindType.e_Plasma:
                tempId = EN_ITEMBUY.ITEM_PLASMA;
                tempType = EN_ITEMTYPE.ITEM_WEAPON;
                break;
            case BuyManager.EN_KindType.e_CrystalGift:
                tempId = EN_ITEMBUY.ITEM_CRYSTALGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_TJCard:
                tempId = EN_ITEMBUY.ITEM_TJCARD;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_JJCard:
                tempId = EN_ITEMBUY.ITEM_JJCARD;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_JGCard:
                tempId = EN_ITEMBUY.ITEM_JGCARD;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_LQGift:
                tempId = EN_ITEMBUY.ITEM_LQGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_FQGift:
                tempId = EN_ITEMBUY.ITEM_FQGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_GreenExpBag:
                tempId = EN_ITEMBUY.ITEM_GREENEXPBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_BlueExpBag:
                tempId = EN_ITEMBUY.ITEM_BLUEEXPBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_PurpleExpBag:
                tempId = EN_ITEMBUY.ITEM_PURPLEEXPBAG;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_GSGift:
                tempId = EN_ITEMBUY.ITEM_GSGIFT;
                tempType = EN_ITEMTYPE.ITEM_BAG;
                break;
            case BuyManager.EN_KindType.e_JiaTeLinGift:
                tempId = EN_ITEMBUY.ITEM_JIATELINGIFT;
                tempType = EN_ITEMTYPE.ITEM_CHEAP;
                break;
            case BuyManager.EN_KindType.e_LeaseAk47:
                tempId   = EN_ITEMBUY.ITEM_LEASEAK47;
                tempType = EN_ITEMTYPE.ITEM_LEASE;
                break;
            case BuyManager.EN_KindType.e_Honor:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONOR;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_BaseMater:
                {
                    tempId = EN_ITEMBUY.ITEM_BASEMATER;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_PVPCureBag:
                {
                    tempId = EN_ITEMBUY.ITEM_PVPCUREBAG;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            // The honor-shop weapons, from e_HonorDragon down to e_HonorHellCrossBow, are all
            // typed ITEM_WEAPON but get their own ITEM_HONOR* ids instead of the ordinary weapon
            // ids. Buying the same gun with honor coin is therefore recorded under a different
            // item index from buying it elsewhere.
            case BuyManager.EN_KindType.e_HonorDragon:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORDRAGON;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorPhoenix:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORPHOENIX;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorGaosi:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORGAOSI;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorJiatelin:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORJIATELIN;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorDianjiang:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORDIANJIANG;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorFAL:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORFAL;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorAK47:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORAK47;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorSVD:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORSVD;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorFRF2:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORFRF2;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorDSR:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORDSR;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorQUB88:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORQBU88;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorM82A1:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORM82A1;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorMG3:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORMG3;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorKAC:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORKAC;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorRPD:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORRPD;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorXinghong95:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORXINGHONG95;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorHellCrossBow:
                {
                    tempId   = EN_ITEMBUY.ITEM_HONORHELLCROSSBOW;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_NineStarGift:
                {
                    tempId = EN_ITEMBUY.ITEM_NINESTARGIFT;
                    tempType = EN_ITEMTYPE.ITEM_CHEAP;
                    break;
                }
            case BuyManager.EN_KindType.e_SkillMaxGift:
                {
                    tempId = EN_ITEMBUY.ITEM_SKILLMAXGIFT;
                    tempType = EN_ITEMTYPE.ITEM_CHEAP;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorBaseMaters:
                {
                    tempId = EN_ITEMBUY.ITEM_HONOR_BASEMATER;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_HonorPVPCureBag:
                {
                    tempId = EN_ITEMBUY.ITEM_HONOR_PVPCUREBAG;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_PVPReborn:
                {
                    tempId = EN_ITEMBUY.ITEM_PVPREBORN;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_BaseMaterBig:
                {
                    tempId = EN_ITEMBUY.ITEM_BASEMATERBIG;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_GrowUpGift:
                {
                    tempId = EN_ITEMBUY.ITEM_GROWUPGIFT;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_FightGift:
                {
                    tempId = EN_ITEMBUY.ITEM_FIGHTGIFT;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_FightDragon:
                {
                    tempId = EN_ITEMBUY.ITEM_FIGHTDRAGON;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_BioGun:
                {
                    tempId = EN_ITEMBUY.ITEM_BIOGUN;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_DefenseStone:
                {
                    tempId = EN_ITEMBUY.ITEM_DEFENSESTONE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_ThreeStarExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_TRHEESTAREXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_FourStarExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_FOURSTAREXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_FiveStarExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_FIVESTAREXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_SixStarExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_SIXSTAREXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_LQExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_LQEXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_GSExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_GSEXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_FQExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_FQEXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_GunExchange:
                {
                    tempId = EN_ITEMBUY.ITEM_GUNEXCHANGE;
                    tempType = EN_ITEMTYPE.ITEM_BAG;
                    break;
                }
            case BuyManager.EN_KindType.e_Electromagnetic:
                {
                    tempId   = EN_ITEMBUY.ITEM_ELECTROMAGNETIC;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_DroneDiamondUp:
                {
                    tempId   = EN_ITEMBUY.ITEM_DRONEDIAMOND;
                    tempType = EN_ITEMTYPE.ITEM_MONEY;
                    break;
                }
            case BuyManager.EN_KindType.e_DroneRefreshPerk:
                {
                    tempId   = EN_ITEMBUY.ITEM_DRONEREFRESHPERK;
                    tempType = EN_ITEMTYPE.ITEM_MONEY;
                    break;
                }
            case BuyManager.EN_KindType.e_DiamondEnergy:
                {
                    tempId = EN_ITEMBUY.ITEM_ENERGYKEY;
                    tempType = EN_ITEMTYPE.ITEM_MONEY;
                    break;
                }
            case BuyManager.EN_KindType.e_EagleEye:
                {
                    tempId = EN_ITEMBUY.ITEM_EagleEye;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_EagleEyeBag:
                {
                    tempId = EN_ITEMBUY.ITEM_EagleEyeBag;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_BlackUnicorn:
                {
                    tempId = EN_ITEMBUY.ITEM_BlackUnicorn;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_BlackUnicornBag:
                {
                    tempId = EN_ITEMBUY.ITEM_BlackUnicornBag;
                    tempType = EN_ITEMTYPE.ITEM_WEAPON;
                    break;
                }
            case BuyManager.EN_KindType.e_ExchangeGold:
                {
                    tempId = EN_ITEMBUY.ITEM_ExchangeGold;
                    tempType = EN_ITEMTYPE.ITEM_MONEY;
                    break;
                }
            // Kinds not listed in the outer switch are matched here, and the result is the same as
            // if they had been outer cases. The inner default is the final fallback and assigns
            // the two unknown values.
            default:
                {
                    switch (kindId)
                    {
                        case BuyManager.EN_KindType.e_SmallGold:
                            tempId   = EN_ITEMBUY.ITEM_SMALLGOLD;
                            tempType = EN_ITEMTYPE.ITEM_MONEY;
                            break;
                        case BuyManager.EN_KindType.e_BigGOld:
                            tempId = EN_ITEMBUY.ITEM_BIGGOLD;
                            tempType = EN_ITEMTYPE.ITEM_MONEY;
                            break;
                        case BuyManager.EN_KindType.e_VeryBigGold:
                            tempId = EN_ITEMBUY.ITEM_VERYBIGGOLD;
                            tempType = EN_ITEMTYPE.ITEM_MONEY;
                            break;
                        case BuyManager.EN_KindType.e_XunZhang:
                            tempId = EN_ITEMBUY.ITEM_XUNZHANG;
                            tempType = EN_ITEMTYPE.ITEM_BAG;
                            break;
                        case BuyManager.EN_KindType.e_ZhiZunXunZhang:
                            tempId = EN_ITEMBUY.ITEM_ZHIZUNXUNZHANG;
                            tempType = EN_ITEMTYPE.ITEM_BAG;
                            break;
                        case BuyManager.EN_KindType.e_HonorBig:
                            {
                                tempId   = EN_ITEMBUY.ITEM_HONORBIG;
                                tempType = EN_ITEMTYPE.ITEM_BAG;
                                break;
                            }
                        case BuyManager.EN_KindType.e_AKeyFullLevel:
                            {
                                tempId = EN_ITEMBUY.ITEM_AKeyFullLevel;
                                tempType = EN_ITEMTYPE.ITEM_BAG;
                                break;
                            }
                        case BuyManager.EN_KindType.e_FirstReborn:
                            {
                                // e_FirstReborn shares ITEM_CHEAPREBORN and ITEM_OTHER with
                                // e_CheapReborn in the outer switch, so both kinds are reported
                                // under the same item index.
                                tempId = EN_ITEMBUY.ITEM_CHEAPREBORN;
                                tempType = EN_ITEMTYPE.ITEM_OTHER;
                                break;
                            }
                        case BuyManager.EN_KindType.e_battleItem:
                            {
                                tempId = EN_ITEMBUY.ITEM_BattleItem;
                                tempType = EN_ITEMTYPE.ITEM_BAG;
                                break;
                            }
                        case BuyManager.EN_KindType.e_goldBundle:
                            {
                                tempId = EN_ITEMBUY.ITEM_GoldBundle;
                                tempType = EN_ITEMTYPE.ITEM_BAG;
                                break;
                            }
                        case BuyManager.EN_KindType.e_cheapBundle:
                            {
                                tempId = EN_ITEMBUY.ITEM_CheapBundle;
                                tempType = EN_ITEMTYPE.ITEM_BAG;
                                break;
                            }
						default:
							{
								tempId = EN_ITEMBUY.ITEM_UNKNOW;
								tempType = EN_ITEMTYPE.ITEM_UNKNOW;
								break;
							}
                    }
                    // The break statements inside the inner switch only leave that inner switch.
                    // This break ends the outer default section, which C# requires because a
                    // switch section may not fall through.
                    break;
                }
        }
        // Casting the enums gives the array indexes that buyItem, ViewItem, PosForBuy, PushView,
        // PushCloseView and useDiamond use to look up m_itemBuy and m_itemType.
        id[0] =(int) tempId;
        id[1] =(int) tempType;
        return id;
    }
    #endregion
    #endregion
    /// <summary>
    /// Records where the player came from before an honor-shop purchase. The value is read by
    /// CostHonorBuy and kept until ReportEnterReset or another ReportEnter replaces it.
    /// </summary>
    public void ReportEnter(EN_ITEMSOURCE source)
    {
        curSource = source;
    }
    /// <summary>
    /// Puts curSource back to the unknown-source value so that a later honor purchase is not
    /// credited to a stale entry point.
    /// </summary>
    public void ReportEnterReset()
    {
        curSource = EN_ITEMSOURCE.ITEM_WHERE;
    }
    /// <summary>
    /// Reports an honor-shop purchase with the source label taken from curSource, not from a
    /// parameter. The caller is expected to have called ReportEnter first; if not, the ITEM_WHERE
    /// label is used.
    /// </summary>
    public void CostHonorBuy(string itemName)
    {
        // m_dic is shared by every event in the class. Clearing it first drops keys left by the
        // previous event, and it also keeps Dictionary.Add from throwing on the duplicate "data1"
        // key.
        m_dic.Clear();
        string eventId = "荣誉商店";
        m_dic.Add("data1", m_itemSource[(int)curSource]);
        m_dic.Add("data2", itemName);
        DREvent.onEvent(eventId, m_dic);
    }
    /// <summary>
    /// Scans the DotRecord table for the first row whose type column equals type and whose
    /// inclusive step range holds the current guide step minus one, then reports that row's bianhao
    /// through guideRecord. For example, if GuideSystem's getStep returns 5, curStep is 4, and a
    /// row of the right type with min 3 and max 6 matches. With no matching row, nothing is sent.
    /// </summary>
    public void DotPointRecord(int type)
    {
        int count = DotRecord.Instance().num();
        for (int i = 0; i < count; ++i)
        {
            int minStep = DotRecord.Instance().getInt(i, "pre_guide_point_min");
            int maxStep = DotRecord.Instance().getInt(i, "pre_guide_point_max");
            int rowType = DotRecord.Instance().getInt(i, "type");
            // Read inside the loop but does not depend on i. The minus one compares the table's
            // ranges with the step before the one GuideSystem now reports.
            int curStep = GuideSystem.Instance().getStep() - 1;

            // Both bounds are inclusive, so a row with min and max equal to the same step matches
            // that single step.
            if (type == rowType && minStep <= curStep && maxStep >= curStep)
            {
                guideRecord(DotRecord.Instance().getInt(i, "bianhao"));
                // Stops at the first matching row, so table order decides which bianhao is sent
                // when ranges overlap, and one call never sends more than one guide event.
                break;
            }
        }
    }
    #region 成员函数    
    /// <summary>
    /// 数据平台初始化
    /// </summary>
    public void DataReportInit()
    {

        // When the switch is set, none of the SDK setup below runs. The reporting methods are
        // still callable and still pass events to the wrappers.
        if (!FunctionSwitch.DATAREPORTCLOSE)
        {
            // Called only for its side effect; the returned object is not kept.
            TalkingDataAgent.getInstance();
            DCAgent.setDebugMode(false);
            // Starts the DC agent with the app id and channel from FunctionSwitch, before the
            // DRCoin and DRAccount calls that follow.
            DCAgent.getInstance().initWithAppIdAndChannelId(FunctionSwitch.DATAEYEID, FunctionSwitch.CHANNEL);
            // Seeds the tracked diamond and gold balances from the player's saved data, each cast
            // to int, so later DRCoin.lost and gain calls begin from the current amounts.
            DRCoin.setCoinNum((int)PlayerDataManager.GetInstance().Diamonds, "钻石");
            DRCoin.setCoinNum((int)PlayerDataManager.GetInstance().GoldMoney, "金币");
            string gameVersion = FunctionSwitch.VERSION;
            // The client version string from FunctionSwitch is passed as the game-server value.
            DRAccount.setGameServer(gameVersion);
        }
    }
    #region 织云 货币 物品 支付统计   ---老接口
    /// <summary>
    /// 货币消耗  
    /// </summary>
    /// <param name="mtype">货币类型</param>
    /// <param name="reason">消耗原因</param>
    /// <param name="num">货币消耗量</param>
    /// <param name="left">货币剩余量</param>
    private void Lost(int mtype, int reason, double num, long left)
    {
        // reason indexes m_itemBuy, as an EN_ITEMBUY value, while Gain's reason indexes
        // m_itemSource; callers must pass the matching enum. Diamond spending is also reported to
        // TDGAItem.OnPurchase as one unit of the bought item, with the amount spent as its price.
        if(mtype == (int)EN_MONEYTYPE.MONEY_DIAMOND)
        {
            GetItemByUseVirtu(m_itemBuy[reason], 1, num);
        }

        // Appends how many gates the player has cleared in ModeGroup[1]. For example, 12 cleared
        // gates gives "_解锁关卡_12", which is added to the item label in data3.
        string stageSuffix = string.Format("_解锁关卡_{0}", SaveManager.Instance.ModeGroup[1].GetThroughGateNumber());

        // The cast to long drops any fraction, so a spend of 12.7 reaches DRCoin as 12, while
        // data2 below keeps the full double text.
        DRCoin.lost(m_itemBuy[reason], m_moneyType[mtype], (long)num, left);
        m_dic.Clear();
        string eventId = "moneyconsume";
        m_dic.Add("data1", m_moneyType[mtype]);
        // double.ToString uses the current culture, so the decimal separator of a fractional
        // amount depends on the device locale.
        m_dic.Add("data2", num.ToString());
        m_dic.Add("data3", m_itemBuy[reason]+ stageSuffix);
        DREvent.onEvent(eventId, m_dic);
    }

    /// <summary>
    /// 货币获取 
    /// </summary>
    /// <param name="mtype">货币类型</param>
    /// <param name="reason">获取原因</param>
    /// <param name="num">货币获取量</param>
    /// <param name="left">货币剩余量</param>
    private void Gain(int mtype, int reason, long num, long left)
    {
        // reason indexes m_itemSource, as an EN_ITEMSOURCE value. Only diamond gains are also sent
        // to TDGAVirtualCurrency.OnReward; gold and honor gains go only to DRCoin and the custom
        // event.
        if (mtype == (int)EN_MONEYTYPE.MONEY_DIAMOND)
        {
            TDGAVirtualCurrency.OnReward(num, m_itemSource[reason]);
        }

        DRCoin.gain(m_itemSource[reason], m_moneyType[mtype], num, left);
        m_dic.Clear();
        string eventId = "moneyadd";
        m_dic.Add("data1", m_moneyType[mtype]);
        m_dic.Add("data2", num.ToString());
        // Joins the current mode name, the source label and the stage number. For example, a shop
        // gain in stage 7 becomes "<mode name>_商店购买_关卡_7", so data3 records where the gain
        // happened.
        string sourceAtStage = string.Format("{0}_{1}_关卡_{2}", GlobalLevelData.Instance.GetCurModeTypeName(), m_itemSource[reason], GlobalLevelData.Instance.GetStageNumber());
        m_dic.Add("data3", sourceAtStage);
        DREvent.onEvent(eventId, m_dic);
    }

    /// <summary>
    /// 物品获取
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品获取量</param>
    /// <param name="reason">物品获取原因</param>
    public void GetItemForGame(string eventId,string  itemId, string itemType, int num, string reason)
    {
        // Takes labels that are already resolved, so no table lookups happen here. The int
        // overloads below and GetWeaponsDebris resolve their indexes before reaching this point.
        DRItem.get(itemId, itemType, num, reason);
        m_dic.Clear();
        m_dic.Add("data1", itemId);
        // Adding string.Empty turns the int count into its decimal text, for example 5 becomes
        // "5".
        m_dic.Add("data2", num + string.Empty);
        m_dic.Add("data3", reason);
        DREvent.onEvent(eventId, m_dic);
    }
    /// <summary>
    /// 物品消耗
    /// </summary>
    /// <param name="itemBuy">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品消耗量</param>
    /// <param name="reason">物品消耗原因</param>
    public void ConsumeItemForGame(string eventId, string itemBuy, string itemType, int num, string reason)
    {
        // Reports to DCItem.consume, then to the custom event, and last to TDGAItem.OnUse. OnUse
        // gets only the item name and count, without the type or reason.
        DCItem.consume(itemBuy, itemType, num, reason);
        m_dic.Clear();
        m_dic.Add("data1", itemBuy);
        m_dic.Add("data2", num + string.Empty);
        m_dic.Add("data3", reason);
        DREvent.onEvent(eventId, m_dic);
        TDGAItem.OnUse(itemBuy, num);
    }
    /// <summary>
    /// 物品获取
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品获取量</param>
    /// <param name="reason">物品获取原因</param>
    public void GetItemForGame(int itemId, int itemType, int num, string reason)
    {
    }
    /// <summary>
    /// 物品获取
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品获取量</param>
    /// <param name="reason">物品获取原因</param>
    public void GetItemForGame(int itemId, int itemType, int num, int reason)
    {
        // Turns reason into its m_itemSource label and forwards it to the overload that takes a
        // string reason, with the same item and type integers.
        GetItemForGame(itemId, itemType, num, m_itemSource[reason]);
    }
    /// <summary>
    /// 物品消耗
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品消耗量</param>
    /// <param name="reason">物品消耗原因</param>
    public void ConsumeItemForGame(int itemId, int itemType, int num, string reason)
    {
    }
    /// <summary>
    /// 物品消耗
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品消耗量</param>
    /// <param name="reason">物品消耗原因</param>
    public void ConsumeItemForGame(int itemId, int itemType, int num, int reason)
    {
        // Same conversion as the matching GetItemForGame overload: reason is resolved through
        // m_itemSource, and itemId and itemType are passed along unchanged.
        ConsumeItemForGame(itemId, itemType, num, m_itemSource[reason]);
    }
    #endregion

    /// <summary>
    /// Called only from DataEyeForPay with pay 0. The DRItem.buy report goes out for every
    /// currency. The extra reports that follow depend on moneyType: 2 (RMB) gets two custom events
    /// and a charge success, 1 (diamonds) gets a TDGA purchase, and 3 (gold) gets nothing more.
    /// </summary>
    private void buyItem(int itemId, int itemType, int num, double money, int moneyType, int reason)
    {
        // All four ints are table indexes: itemId into m_itemBuy, itemType into m_itemType,
        // moneyType into m_moneyType, reason into m_itemSource.
        DRItem.buy(m_itemBuy[itemId], m_itemType[itemType], num, money, m_moneyType[moneyType], m_itemSource[reason]);

        // RMB purchases are counted twice, as a "buy" event tagged with the highest level name and
        // as a "buyexchange" event marked as successful. These "buyexchange" rows share an event
        // id with the show and cancel rows from ViewItem, PushView and PushCloseView.
        if (moneyType == 2)
        {
            m_dic.Clear();
            string eventId = "buy";
            m_dic.Add("data1", m_itemBuy[itemId]);
            m_dic.Add("data2", m_itemSource[reason]);
            m_dic.Add("data3", GlobalLevelData.Instance.GetMaxLevelName());
            DREvent.onEvent(eventId, m_dic);

            // Cleared again because the "buy" keys are still in the dictionary, and adding "data1"
            // a second time would throw.
            m_dic.Clear();
            eventId = "buyexchange";
            m_dic.Add("data1", m_itemBuy[itemId]);
            m_dic.Add("data2", m_itemSource[reason]);
            m_dic.Add("data3", "成功");
            DREvent.onEvent(eventId, m_dic);

            // Closes the charge opened by the latest OnChargeRequest through orderId. If no offer
            // was shown before this purchase, the id is still empty.
            TDGAVirtualCurrency.OnChargeSuccess(orderId);
        }
        else if (moneyType == 1)
        {
            // Diamond purchases go to TDGAItem.OnPurchase with the bought count and the diamond
            // price.
            GetItemByUseVirtu(m_itemBuy[itemId], num, money);
        }
    }
    /// <summary>
    /// 使用现金道具
    /// </summary>
    private void GetItemByUseVirtu(string item, int num, double money)
    {
        // Called from Lost, with a count of 1 and the amount spent, and from buyItem, with the
        // bought count and the price.
        TDGAItem.OnPurchase(item, num, money);
    }

    //---钻石和金币的和计费点建立联系
    private void DataEyeForPay(BuyManager.EN_KindType kindId, int pay,int reason)
    {
        // Collapses the goods' unit to the m_moneyType numbering and always reports a single unit
        // at goodPrice. With pay 0 it reports a purchase through buyItem; any other pay value goes
        // to ViewItem, which sends something only for RMB goods. DataEyeForBuy passes 0 and
        // DataEyeForView passes 2.
        BuyManager.KindsInfo goods = BuyManager.GetInstance().GetKindsById(kindId);
        // Numbered as in m_moneyType: diamonds become 1, RMB 2 and gold 3.
        int moneyType = goods.goodUnit == GameDefine.EN_UnitType.UnitRMB ? 2 : goods.goodUnit == GameDefine.EN_UnitType.UnitGold ? 3 : 1;
        // goodPrice is reported as the money amount exactly as BuyManager stores it; nothing is
        // converted here.
        double money = goods.goodPrice;

        // GetIdType gives {item index, type index}, and both halves are passed on so the receivers
        // can look up m_itemBuy and m_itemType.
        int[] id = GetIdType(kindId);

        if (pay == 0)//!购买
        {
            buyItem(id[0], id[1], 1, money, moneyType, reason);
        }
        else
        {
            ViewItem(id[0], id[1], 1, money, moneyType, reason, pay);
        }
    }

    /// <summary>
    /// 支付点建立
    /// </summary>
    public void PaySdk(string id,string price,string result,string returnCode,string payMethod)
    {
        // The raw strings are passed on unchanged here, before the price is parsed below. If that
        // parse throws, this first report has already been sent and the DCVirtualCurrency one has
        // not. For example, "6.00" parses to 6.0.
        ZennebexDataAnalyse.pay(id, price, result, returnCode, payMethod);
        // The price is read with a '.' decimal point whatever the device's culture, and throws on
        // null or non-numeric text. id is passed as both of the first two arguments.
        DCVirtualCurrency.paymentSuccess(id, id, double.Parse(price, System.Globalization.CultureInfo.InvariantCulture), "RMB", payMethod);
    }
    /// <summary>
    /// 物品购买
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemType">物品类型</param>
    /// <param name="num">物品个数</param>
    /// <param name="money">物品价格</param>
    /// <param name="moneyType">货币类型</param>
    /// <param name="reason">购买方式</param>
    private void ViewItem(int itemId, int itemType, int num, double money, int moneyType, int reason,int pay)
    {
        // Only RMB goods are reported; offers priced in diamonds or gold produce no event here.
        // pay 1 is labelled as a cancel, and any other value as a show.
        if (moneyType == 2)
        {
            m_dic.Clear();
            string eventId = "buyexchange";
            m_dic.Add("data1", m_itemBuy[itemId]);
            m_dic.Add("data2", m_itemSource[reason]);
            m_dic.Add("data3", pay == 1 ? "取消" : "展示");
            DREvent.onEvent(eventId, m_dic);

            // Only a show with pay 2 opens a TDGA charge, so a cancel never replaces the pending
            // orderId.
            if (pay == 2)
            {
                // Joins the device id, the current time and a random float as text. For example,
                // id "abc", time 12.5 and random 3.7 give "abc12.53.7". buyItem later sends this
                // id with OnChargeSuccess.
                orderId = SystemInfo.deviceUniqueIdentifier + Time.time + UnityEngine.Random.Range(1.0f, 10.0f);
                // The price is sent as CNY with a quantity of 1, and "短信" is passed as the payment
                // channel text.
                TDGAVirtualCurrency.OnChargeRequest(orderId, m_itemBuy[itemId], money, "CNY", 1, "短信");
            }
        }
    }
    //---钻石和金币的和计费点建立联系
    public void DataEyeForView(BuyManager.EN_KindType kindId,int reason)
    {
        // -1 means the caller has no source of its own, so the place stored in POP_PLACE by
        // whoever opened the popup is used. Unlike DataEyeForBuy, this does not reset POP_PLACE,
        // so a later buy from the same popup still gets that place.
        if (reason == -1)
        {
            reason = (int)POP_PLACE;
        }
        // pay 2 marks a show: for RMB goods, ViewItem sends a "buyexchange" show event and opens a
        // TDGA charge request.
        DataEyeForPay(kindId, 2, reason);
    }
    //---钻石和金币的和计费点建立联系
    public void DataEyeForBuy(BuyManager.EN_KindType kindId,int reason)
    {
        // Same -1 rule as DataEyeForView, so a view and the purchase that follows it carry the
        // same source label.
        if (reason == -1)
        {
            reason = (int)POP_PLACE;
        }
        // pay 0 sends the report to buyItem, which uses the orderId from the preceding show for
        // RMB goods.
        DataEyeForPay(kindId, 0, reason);
        // Restored after each purchase report so a later -1 call does not inherit the place of a
        // popup that has already been handled.
        POP_PLACE = EN_ITEMSOURCE.ITEM_SHOP;
    }
    //记录购买的前一个界面，供计费点使用
    public void PosForBuy(BuyManager.EN_KindType kindId,string posID)
    {
        // Records a "buy" event with a free-form position string in place of a source label.
        // Unlike buyItem, it does not check the currency, so it sends an event for any kind.
        m_dic.Clear();
        string eventId = "buy";
        int[] id = GetIdType(kindId);
        m_dic.Add("data1", m_itemBuy[id[0]]);
        m_dic.Add("data2", posID);
        m_dic.Add("data3", GlobalLevelData.Instance.GetMaxLevelName());
        DREvent.onEvent(eventId, m_dic);        
    }
    /// <summary>
    /// 推送弹框展示
    /// </summary>
    public void PushView(BuyManager.EN_KindType kindId, int reason,string pos_level)
    {
        // Same -1 rule as the DataEye methods. Here every unit other than RMB counts as 1, because
        // only the RMB test below matters.
        if (reason == -1)
        {
            reason = (int)POP_PLACE;
        }
        BuyManager.KindsInfo goods = BuyManager.GetInstance().GetKindsById(kindId);
        int moneyType = goods.goodUnit != GameDefine.EN_UnitType.UnitRMB ? 1 : 2;
        double money = goods.goodPrice;

        int[] id = GetIdType(kindId);

        if (moneyType == 2)
        {
            m_dic.Clear();
            string eventId = "buyexchange";
            m_dic.Add("data1", m_itemBuy[id[0]]);
            // The source label and the caller's position or level text are joined with "_", for
            // example "进入商城页面弹出_" followed by pos_level.
            m_dic.Add("data2",m_itemSource[reason]+"_"+pos_level);
            m_dic.Add("data3", "展示");
            DREvent.onEvent(eventId, m_dic);
            // Every push show generates a new orderId and opens a charge request, replacing any id
            // a buyItem call has not yet used.
            orderId = SystemInfo.deviceUniqueIdentifier + Time.time + UnityEngine.Random.Range(1.0f, 10.0f);
            TDGAVirtualCurrency.OnChargeRequest(orderId, m_itemBuy[id[0]], money, "CNY", 1, "短信");
        }
    }
    /// <summary>
    /// 推送界面关闭
    /// </summary>
    public void PushCloseView(BuyManager.EN_KindType kindId, int reason, string pos_level)
    {
        // Mirrors PushView except that data3 is "关闭". It also generates a fresh orderId and opens
        // another charge request, which replaces the id created when the push was shown.
        if (reason == -1)
        {
            reason = (int)POP_PLACE;
        }
        BuyManager.KindsInfo goods = BuyManager.GetInstance().GetKindsById(kindId);
        int moneyType = goods.goodUnit != GameDefine.EN_UnitType.UnitRMB ? 1 : 2;
        double money = goods.goodPrice;

        int[] id = GetIdType(kindId);

        if (moneyType == 2)
        {
            m_dic.Clear();
            string eventId = "buyexchange";
            m_dic.Add("data1", m_itemBuy[id[0]]);
            m_dic.Add("data2", m_itemSource[reason] + "_" + pos_level);
            m_dic.Add("data3", "关闭");
            DREvent.onEvent(eventId, m_dic);
            orderId = SystemInfo.deviceUniqueIdentifier + Time.time + UnityEngine.Random.Range(1.0f, 10.0f);
            TDGAVirtualCurrency.OnChargeRequest(orderId, m_itemBuy[id[0]], money, "CNY", 1, "短信");
        }
    }
    /// <summary>
    /// 货币消耗
    /// </summary>
    /// <param name="reason">原因</param>
    /// <param name="use">数量</param>
    /// <param name="left">剩余</param>
    public void useGold(int reason,double use,long left)
    {
        // reason is an EN_ITEMBUY index into m_itemBuy, not a source.
        Lost((int)EN_MONEYTYPE.MONEY_GOLD, reason, use, left);
    }

    /// <summary>
    /// 货币获取
    /// </summary>
    /// <param name="reason">原因</param>
    /// <param name="num">数量</param>
    /// <param name="left">剩余</param>
    public void getGoldNew(int reason, long num, long left)
    {
        // reason is an EN_ITEMSOURCE index.
        Gain((int)EN_MONEYTYPE.MONEY_GOLD, reason,  num, left);
    }
    /// <summary>
    /// 货币消耗
    /// </summary>
    /// <param name="kindid">原因</param>
    /// <param name="use">数量</param>
    /// <param name="left">剩余</param>
    public void useDiamond(BuyManager.EN_KindType kindid,long use,long left)
    {
        // Maps the BuyManager kind to its EN_ITEMBUY index first, because Lost labels a spend
        // through m_itemBuy and not through a source.
        int[] id = GetIdType(kindid);
        // The long amount is widened to double for Lost, which then truncates it back to long for
        // DRCoin.lost.
        Lost((int)EN_MONEYTYPE.MONEY_DIAMOND, id[0], use, left);
    }

    /// <summary>
    /// 货币获取
    /// </summary>
    /// <param name="reason">原因</param>
    /// <param name="num">数量</param>
    /// <param name="left">剩余</param>
    public void getDiamondNew(int reason, long num, long left)
    {
        // reason is an EN_ITEMSOURCE index. Because the currency is diamonds, Gain also reports
        // the gain to TDGAVirtualCurrency.OnReward.
        Gain((int)EN_MONEYTYPE.MONEY_DIAMOND, reason, num, left);
    }
    /// <summary>
    /// 获得荣誉币
    /// </summary>
    public void GetHonor(int reason, long num, long left)
    {
        // reason is an EN_ITEMSOURCE index.
        Gain((int)EN_MONEYTYPE.MONEY_HONOR, reason, num, left);
    }
    /// <summary>
    /// 消耗荣誉币
    /// </summary>
    public void UseHonor(int reason, double use, long left)
    {
        // reason is an EN_ITEMBUY index.
        Lost((int)EN_MONEYTYPE.MONEY_HONOR, reason, use, left);
    }
    public void GetStars(int a,int b,int c)
    {
    }
    /// <summary>
    /// 战斗按钮反馈
    /// </summary>
    public void RecordFightButton(string name)
    {
    }

    //--------------关卡打点--------------
    /// <summary>
    /// 关卡统计
    /// </summary>
    /// <param name="levelId">关卡编号</param>
    public void levelRecord(string levelId, int failReason)
    {
        // The TDGA mission report comes first and does not depend on the mode. For campaign mode
        // the custom event follows, and after it a Loading event.
        if (failReason == (int)EN_LEVELFAIL.ENTER)//!进入
        {
            TDGAMission.OnBegin(levelId);
        }
        else if (failReason == (int)EN_LEVELFAIL.SUCESS)//!成功
        {
            TDGAMission.OnCompleted(levelId);
        }
        else
        {
            // Indexes m_failReason, so failReason must be between 0 and 10. Any other value throws
            // here, before any custom event is sent.
            TDGAMission.OnFailed(levelId, m_failReason[failReason]);
        }

        m_dic.Clear();
        // The same event id is used for all three modes; data1's mode prefix tells them apart.
        string eventId = "leveluse";

        // Endless mode. On entry data2 is "进入"; otherwise data2 repeats levelId and data3 is the
        // time since GameBeginTime. For example, a Time.time of 130.5 with GameBeginTime 10.5
        // gives "120".
        if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Infinite)//无尽
        {
            m_dic.Add("data1", "无尽模式_" + levelId);
            if (failReason != (int)EN_LEVELFAIL.ENTER)
            {
                m_dic.Add("data2", levelId);
                m_dic.Add("data3", (Time.time - GameBeginTime).ToString());
            }
            else
            {
                m_dic.Add("data2", "进入");
            }

            DREvent.onEvent(eventId, m_dic);
        }
        else if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden1 ||
            GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden2 ||
            GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden3)//赏金
        {
            // The three bounty modes share one branch and one prefix, so which of the three was
            // played is not recorded, only the level id.
            m_dic.Add("data1", "赏金模式_" + levelId);
            if (failReason != (int)EN_LEVELFAIL.ENTER)
            {
                m_dic.Add("data2", levelId);
                m_dic.Add("data3", (Time.time - GameBeginTime).ToString());
            }
            else
            {
                m_dic.Add("data2", "进入");
            }

            DREvent.onEvent(eventId, m_dic);
        }
        else //闯关
        {
            // Campaign mode always puts the failure-table label in data2, and on entry that is the
            // "关卡进入" label. It adds elapsed time only after entry.
            m_dic.Add("data1", "闯关模式_" + levelId);
            m_dic.Add("data2", m_failReason[failReason]);
            if (failReason != (int)EN_LEVELFAIL.ENTER)
            {
                m_dic.Add("data3", (Time.time - GameBeginTime).ToString());
            }

            // The event must be sent before the switch below, because Loading clears and refills
            // the same m_dic and would otherwise replace the leveluse data.
            DREvent.onEvent(eventId, m_dic);
            // Only campaign mode emits Loading events. Death and exit both count as a failure
            // return and reset counts as a replay. FAIL_TIMEOVER, SUCESS and BACK_LEVEL emit
            // nothing, and a value outside the enum matches no case.
            switch ((EN_LEVELFAIL)failReason)
            {
                case EN_LEVELFAIL.FAIL_DEAD:
                    {
                        Loading(EN_LOADINGTYPE.FailureReturn);
                        break;
                    }
                case EN_LEVELFAIL.FAIL_EXIT:
                    {
                        Loading(EN_LOADINGTYPE.FailureReturn);
                        break;
                    }
                case EN_LEVELFAIL.FAIL_RESET:
                    {
                        Loading(EN_LOADINGTYPE.FailureReplay);
                        break;
                    }
                case EN_LEVELFAIL.FAIL_TIMEOVER:
                    {
                        break;
                    }
                case EN_LEVELFAIL.SUCESS:
                    {
                        break;
                    }
                case EN_LEVELFAIL.ENTER:
                    {
                        Loading(EN_LOADINGTYPE.EnterGameStart);
                        break;
                    }
                case EN_LEVELFAIL.NEXTENTER:
                    {
                        Loading(EN_LOADINGTYPE.WinNextLevel);
                        break;
                    }
                case EN_LEVELFAIL.ENTER_BATTLE:
                    {
                        Loading(EN_LOADINGTYPE.EnterScene);
                        break;
                    }
                case EN_LEVELFAIL.SUCCESS_BACK:
                    {
                        Loading(EN_LOADINGTYPE.VictoryReturn);
                        break;
                    }
                case EN_LEVELFAIL.BACK_LEVEL:
                    {
                        break;
                    }

            }
        }
    }

    public void LevelAction(int levelId,int state)
    {
    }

    /// <summary>
    /// 关卡行径打点
    /// </summary>
    public void Levelcrop()
    {
        // Sends the current stage number together with GameStatistics' prop count as text, so one
        // call records the total for the stage rather than a single use.
        m_dic.Clear();
        string eventId = "levelcrop";

        // 关卡编号
        m_dic.Add("data1", "关卡编号_" + GlobalLevelData.Instance.GetStageNumber());
        m_dic.Add("data2", GameStatistics.GetPropNum().ToString());

        DREvent.onEvent(eventId, m_dic);
    }
    /// <summary>
    /// 换枪次数
    /// </summary>
    public void Gunchange()
    {
        // Sends the stage number and GameStatistics' gun-change count as text.
        m_dic.Clear();
        string eventId = "gunchange";

        m_dic.Add("data1", "关卡编号_" + GlobalLevelData.Instance.GetStageNumber());
        m_dic.Add("data2", GameStatistics.GetForGunNum().ToString());
        DREvent.onEvent(eventId, m_dic);
    }

    /// <summary>
    /// Records one use of the named item per call: data2 is always "1", and data3 is the current
    /// stage number.
    /// </summary>
    public void Cropuse(string name)
    {
        m_dic.Clear();
        string eventId = "cropuse";

        // 关卡编号
        m_dic.Add("data1", name);
        m_dic.Add("data2", "1");
        m_dic.Add("data3", "关卡编号_" + GlobalLevelData.Instance.GetStageNumber());
        
        DREvent.onEvent(eventId, m_dic);
    }

    /// <summary>
    /// types indexes m_loadingType directly, from 0 to 5. Apart from outside callers, levelRecord
    /// calls it for campaign-mode transitions after sending its own event.
    /// </summary>
    public void Loading(EN_LOADINGTYPE types)
    {
        m_dic.Clear();
        string eventId = "loading";

        // 关卡编号
        m_dic.Add("data1", m_loadingType[(int)types]);
        m_dic.Add("data2", "关卡编号_" + GlobalLevelData.Instance.GetStageNumber());

        DREvent.onEvent(eventId, m_dic);
    }
    /// <summary>
    /// 关卡剩余时长  
    /// </summary>
    /// <param name="levelID">关卡编号</param>
    /// <param name="curWave">当前波数</param>
    public void LevelDetail(string levelID,int curWave)
    {
        // Sends the level id and the current wave number as text, with no timing value.
        m_dic.Clear();
        string eventId = "leveldetail";
        m_dic.Add("data1", levelID);
        m_dic.Add("data2", curWave.ToString());
        DREvent.onEvent(eventId, m_dic);
    }
    /// <summary>
    /// 精力消耗
    /// </summary>
    public void useEnergy(string reason,int use)
    {
    }
    /// <summary>
    /// 精力获取
    /// </summary>
    public void getEnergy(int reason,int num)
    {
    }
    public void GetItemForUp(string itemname, int num ,int reason)
    {
    }
    public void GetItemForUp(string itemname, int num, string reason)
    {
    }
    public void ConsumItemForUp(string itemname, int num ,int reason)
    {
    }
    public void LotteryGet(string itemName, int num, int reason)
    {
    }
    /// <summary>
    /// gettype 1 means the reward was taken from the popup on the main page and 0 means it was
    /// taken by a click. Any other value leaves logtype as string.Empty. For example, DayN 3 gives
    /// "第3天" in data1.
    /// </summary>
    public void SevenDay(int DayN, int gettype)
    {
        string eventId = "loginreward";
        string logtype = string.Empty;
        if (gettype == 1)
        {
            logtype = "主页面弹出领取";
        }
        else if (gettype == 0)
        {
            logtype = "主页面点击领取";
        }
        m_dic.Clear();
        m_dic.Add("data1", "第" + DayN + "天");
        m_dic.Add("data2", logtype);
        DREvent.onEvent(eventId, m_dic);

    }
    public void DataEyeForClose(BuyManager.EN_KindType kindId,int reason)
    {
    }
    /// <summary>
    /// 记录按钮点击事件
    /// </summary>
    public void RecordButton(string name)
    {
    }

    /// <summary>
    /// Sends the guide id as text under the "guide" event id. DotPointRecord calls it with the
    /// bianhao of the first matching DotRecord row.
    /// </summary>
    public void guideRecord(int guideId)
    {
        string eventId = "guide";
        m_dic.Clear();
        m_dic.Add("data1", guideId.ToString());
        DREvent.onEvent(eventId, m_dic);
    }
    #region 任务完成
    /// <summary>
    /// 任务完成（DATA EYE统计）
    /// </summary>
    public void MissionComplete(MissionDataManager.EN_MissionType missionType, string mission)
    {
    }
    #endregion
    #endregion
}

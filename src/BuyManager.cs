/*
 * Holds the shop's shared state and lookups. A lazily created singleton keeps the supply strings
 * and the special-store list; HStoreInit empties that list before AddHStoreData refills it. Bought
 * flags are kept in PlayerPrefs under "Bought_" plus the kind's number, so they outlive this
 * object. Prices and SDK purchase ids come from the "shop" config table: prices are looked up by
 * kind id, and purchase ids by scanning rows in order.
 */
using System.Collections.Generic;

/// <summary>
/// The shop: the kinds of goods the game sells.
/// </summary>
public class BuyManager
{
    //商品信息
    public class KindsInfo
    {
        /// <summary>
        /// Read from the goodPrice column. It is -1 when the row or column is absent, because
        /// CSVReader then returns "-1". It is 0 when the text does not parse as a float.
        /// </summary>
        public float goodPrice;
        /// <summary>
        /// Cast from the goodUnit column, so an absent row gives (EN_UnitType)(-1) rather than a
        /// defined unit.
        /// </summary>
        public GameDefine.EN_UnitType goodUnit;
    }

    private static BuyManager m_instance;

    /// <summary>
    /// Created on the first call and reused afterwards, so SupplyStrList and m_hStoreList are
    /// shared by every caller.
    /// </summary>
    public static BuyManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new BuyManager();
        }
        return m_instance;
    }

    //补给
    public List<string> SupplyStrList = new List<string>();

    //特卖商店
    public List<HStoreData> m_hStoreList = new List<HStoreData>();

    /// <summary>
    /// Call this before loading the special-store entries again; otherwise AddHStoreData appends to
    /// the earlier ones. It does not check for duplicates.
    /// </summary>
    public void HStoreInit()
    {
        m_hStoreList.Clear();
    }

    public void AddHStoreData(HStoreData _data)
    {
        m_hStoreList.Add(_data);
    }

    //已购买的商品
    public bool IsBought(EN_KindType _kind)
    {
        // The key is built from the enum number, e.g. e_AWP gives "Bought_3". An absent key reads
        // the default 0, and only a stored 1 counts as bought.
        return UnityEngine.PlayerPrefs.GetInt("Bought_" + (int)_kind, 0) == 1;
    }

    public void SetBought(EN_KindType _kind)
    {
        // Only ever writes 1. Nothing in this class clears a bought flag.
        UnityEngine.PlayerPrefs.SetInt("Bought_" + (int)_kind, 1);
    }

    //SDK计费点对应的商品
    public EN_KindType GetKindIdByBuyId(string _buyId)
    {
        CSVReader shop = ConfigManager.GetCsvData("shop");
        // Rows are scanned in order and the first row whose buy_id equals _buyId wins. Its "id"
        // column is cast to the kind.
        for (int i = 0; i < shop.num(); i++)
        {
            if (shop.get(i, "buy_id") == _buyId)
            {
                return (EN_KindType)shop.getInt(i, "id");
            }
        }
        // Reached when no row matches. Callers get -1, which is not a defined EN_KindType member.
        return (EN_KindType)(-1);
    }

    //商品价格, from the shop table
    public KindsInfo GetKindsById(EN_KindType _kind)
    {
        CSVReader shop = ConfigManager.GetCsvData("shop");
        KindsInfo info = new KindsInfo();
        // The row id is the kind's number as text, e.g. e_BigDiamond is looked up as row "1".
        info.goodPrice = shop.getFloatById(((int)_kind).ToString(), "goodPrice");
        info.goodUnit = (GameDefine.EN_UnitType)shop.getIntById(((int)_kind).ToString(), "goodUnit");
        return info;
    }

    //商品种类, the values of wpnConfig's wpn_shop_ID
    public enum EN_KindType
    {
        /// <summary>
        /// These numbers are explicit because they serve as shop-table row ids and as PlayerPrefs
        /// key suffixes. Renumbering a member would point it at another row and at another kind's
        /// stored bought flag.
        /// </summary>
        e_SmallDiamond = 0,
        e_BigDiamond = 1,
        e_VeryBigDiamond = 2,
        e_AWP = 3,
        e_M4A1 = 4,
        e_YellowAK47 = 5,
        e_FRF2 = 6,
        e_YellowM82A1 = 7,
        e_NewBiePre = 8,
        e_BestPre = 9,
        e_VIPPre = 10,
        e_ItemPre = 11,
        e_JJPre = 12,
        e_TJPre = 13,
        e_ReBornPre = 14,
        e_AntitankPre = 15,
        e_rocketPre = 16,
        e_DSR1 = 17,
        e_MG3 = 18,
        e_XingHang95 = 19,
        e_BigBigGold = 20,
        e_BigBigDiamond = 21,
        e_AntitankeProfesser = 22,
        e_RocketProfesser = 23,
        e_OnceMaxLevel = 24,
        e_KAC = 25,
        e_CheapGift = 26,
        e_CheapReborn = 27,
        e_CureBag = 28,
        e_SCAR = 29,
        e_DRAGON = 30,
        e_SVD = 31,
        e_QBU = 32,
        e_JTL = 33,
        e_RPK = 34,
        e_SmallXunZhang = 35,
        e_FAL = 36,
        e_ELITE = 37,
        e_szBUFF = 38,
        e_szCure = 39,
        e_szRPG = 40,
        e_szGrenda = 41,
        e_EQUIPPART = 42,
        e_WEAPONPARTUP = 43,
        e_WEAPONSKILLUP = 44,
        e_AvarBomb = 45,
        e_EQUIPALLMAX = 46,
        e_WEAPONALLMAX = 47,
        e_NewSpringGift = 48,
        e_SuperDiamond = 49,
        e_SuperGold = 50,
        e_DragonGift = 51,
        e_MarsGift = 52,
        e_FireGift = 53,
        e_WhiteEnergyBag = 54,
        e_GreenEnergyBag = 55,
        e_BlueEnergyBag = 56,
        e_PurpleEnergyBag = 57,
        e_Gaosi = 58,
        e_Phoenix = 59,
        e_GaosiGift = 60,
        e_DragonPhoenixGift = 61,
        e_GoldLotteryOnce = 62,
        e_GoldLotteryTen = 63,
        e_DiamondLotteryOnce = 64,
        e_DiamondLotteryTen = 65,
        e_Golden_1_Buy = 66,
        e_Golden_2_Buy = 67,
        e_DiamondStarAdvance = 68,
        e_Plasma = 69,
        e_CrystalGift = 70,
        e_TJCard = 71,
        e_JJCard = 72,
        e_JGCard = 73,
        e_LQGift = 74,
        e_FQGift = 75,
        e_GreenExpBag = 76,
        e_BlueExpBag = 77,
        e_PurpleExpBag = 78,
        e_GSGift = 79,
        e_JiaTeLinGift = 80,
        e_LeaseAk47 = 81,
        e_Honor = 82,
        e_BaseMater = 83,
        e_PVPCureBag = 84,
        e_HonorDragon = 85,
        e_HonorPhoenix = 86,
        e_HonorGaosi = 87,
        e_HonorJiatelin = 88,
        e_HonorDianjiang = 89,
        e_HonorFAL = 90,
        e_HonorAK47 = 91,
        e_HonorSVD = 92,
        e_HonorFRF2 = 93,
        e_HonorDSR = 94,
        e_HonorQUB88 = 95,
        e_HonorM82A1 = 96,
        e_HonorMG3 = 97,
        e_HonorKAC = 98,
        e_HonorRPD = 99,
        e_HonorXinghong95 = 100,
        e_HonorHellCrossBow = 101,
        e_NineStarGift = 102,
        e_SkillMaxGift = 103,
        e_HonorBaseMaters = 104,
        e_HonorPVPCureBag = 105,
        e_PVPReborn = 106,
        e_BaseMaterBig = 107,
        e_GrowUpGift = 108,
        e_FightGift = 109,
        e_FightDragon = 110,
        e_BioGun = 111,
        e_DefenseStone = 112,
        e_ThreeStarExchange = 113,
        e_FourStarExchange = 114,
        e_FiveStarExchange = 115,
        e_SixStarExchange = 116,
        e_LQExchange = 117,
        e_GSExchange = 118,
        e_FQExchange = 119,
        e_GunExchange = 120,
        e_Electromagnetic = 121,
        e_DroneDiamondUp = 122,
        e_DroneRefreshPerk = 123,
        e_DiamondEnergy = 124,
        e_EagleEye = 125,
        e_EagleEyeBag = 126,
        e_BlackUnicorn = 127,
        e_BlackUnicornBag = 128,
        e_ExchangeGold = 129,
        e_SmallGold = 130,
        e_BigGOld = 131,
        e_VeryBigGold = 132,
        e_XunZhang = 133,
        e_ZhiZunXunZhang = 134,
        e_HonorBig = 135,
        e_AKeyFullLevel = 136,
        e_FirstReborn = 137,
        e_battleItem = 138,
        e_goldBundle = 139,
        /// <summary>
        /// This is the highest member, but GetKindIdByBuyId can still return a value outside the
        /// list when the table's id has no member here.
        /// </summary>
        e_cheapBundle = 140,
    }
}

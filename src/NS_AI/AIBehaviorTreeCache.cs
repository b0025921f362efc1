/*
 * Holds one shared ExternalBehaviorTree per enemy type, keyed by the enum member's name. Get and
 * CreateOneType map an int to EnemyModel.E_ENEMY_TYPE, pick a resource name in a switch and load
 * that asset through Resources.Load. The result is cached, so each type is loaded at most once
 * until Clear empties the dictionary. Callers reach it only through the static Instance, which is
 * created when the class is first used.
 */
using UnityEngine;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using NS_AI;
/// <summary>
/// ai行为树。每个敌人，先查这个，如果没有，就创建一个。这样比较消耗内存，但是效率比较高
/// </summary>
namespace NS_AI
{
    public class AIBehaviorTreeCache
    {
        /// <summary>
        /// Keys are typeEnum.ToString() values such as "NORMAL". The string overload of CreateOne
        /// keys by resource path instead, so the two kinds of key do not meet unless the names
        /// happen to be equal.
        /// </summary>
        private Dictionary<string, BehaviorDesigner.Runtime.ExternalBehaviorTree> m_dicTree = new Dictionary<string, BehaviorDesigner.Runtime.ExternalBehaviorTree>();

        /// <summary>
        /// The setter replaces the whole dictionary, so entries cached before the swap are no
        /// longer seen by Get.
        /// </summary>
        public Dictionary<string, BehaviorDesigner.Runtime.ExternalBehaviorTree> DicTree
        {
            get { return m_dicTree; }
            set { m_dicTree = value; }
        }
        /// <summary>
        /// The private constructor leaves m_instance as the only instance.
        /// </summary>
        private AIBehaviorTreeCache() { }
        private static AIBehaviorTreeCache m_instance = new AIBehaviorTreeCache();
        public static AIBehaviorTreeCache Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// After clearing, the next Get for any type loads it again from Resources.
        /// </summary>
        public void Clear()
        {
            m_dicTree.Clear();
        }
        /// <summary>
        ///根据类型来返回一个行为树，如果没有这个行为树，就创建一个，存下来
        /// </summary>
        public ExternalBehaviorTree Get(int type)
        {
            // An int that is not a named enum member converts to its digits, e.g. 999 becomes
            // "999". No switch case then matches in CreateOne.
            ExternalBehaviorTree tree = null;
            EnemyModel.E_ENEMY_TYPE typeEnum = (EnemyModel.E_ENEMY_TYPE)type;
            // A cached entry is returned even when it is null, so a failed load is not retried
            // until Clear.
            if (m_dicTree.TryGetValue(typeEnum.ToString(), out tree))
            {
                return tree;
            }
            // Resources.Load returns the asset itself, so every enemy of the same type gets the
            // same tree object and not a copy.
            tree = CreateOne(typeEnum);
            m_dicTree.Add(typeEnum.ToString(), tree);
            return tree;
        }

        private ExternalBehaviorTree CreateOne(EnemyModel.E_ENEMY_TYPE type)
        {
            string namePath = string.Empty;
            ExternalBehaviorTree tree;
            // Each case sets only the resource name, which is then loaded from a Resources folder.
            // A type with no case leaves namePath empty.
            switch (type)
            {
                case EnemyModel.E_ENEMY_TYPE.NORMAL:
                    namePath = "N_NormalAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.CURE:
                    namePath = "N_CureAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.SNIPE:
                    namePath = "N_SnipeAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.GRENADE:
                    namePath = "N_GrendAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.MACHI:
                    namePath = "N_MachiAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.RPG:
                    namePath = "N_RocketAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.BUST:
                    namePath = "BustAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.PEOPLE:
                    namePath = "People1Ai";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ESCAPEENMEY:
                    namePath = "EscapeAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.FLEEPEOPLE:
                    namePath = "FleePeopleAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.SURRENDERPEOPLE:
                    namePath = "SurrenderPeopleAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.KIDNAP:
                    namePath = "KidnapAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ESCAPCOMMON:
                    namePath = "EscapeModeAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.BOSSSHOOTER:
                    namePath = "BossShooter";
                    break;
                case EnemyModel.E_ENEMY_TYPE.KINGSHIELD:
                    namePath = "KingShield";
                    break;
                case EnemyModel.E_ENEMY_TYPE.COWBOY:
                    namePath = "CowBoy";
                    break;
                case EnemyModel.E_ENEMY_TYPE.UAV:
                    namePath = "UavCureAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.CANNON:
                    namePath = "CannonAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ZOMBIE_NF1:
                    namePath = @"N_zombie_nf1Ai";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ZOMBIE_NM1:
                    namePath = @"N_zombie_nm1Ai";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ZOMBIE_BOMB:
                    namePath = @"N_zombie_bombAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ZOMBIE_SHEILD:
                    namePath = @"N_zombie_sheildAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.ZOMBIE_BOSS1:
                    namePath = @"N_zombie_boss1Ai";
                    break;
				case EnemyModel.E_ENEMY_TYPE.ZOMBIE_THROW:
                    namePath = @"N_zombie_throwAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.GOLDENENEMY:
                    namePath = "N_GoldAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.TANK:
                    namePath = "TankAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.HELICOPTER:
                    namePath = "HelicopterAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.FORT:
                    namePath = "FortAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.FORTRESS:
                    namePath = "FortRessAi";
                    break;
                case EnemyModel.E_ENEMY_TYPE.NINAJI:
                    namePath = "Ninaji";
                    break;
                case EnemyModel.E_ENEMY_TYPE.PVP_ROBOT:
                    namePath = "PVP_AI";
                    break;
			}
            // Returns null when no asset of this type exists at namePath, and Get caches that
            // null.
            tree = Resources.Load<ExternalBehaviorTree>(namePath);

            return tree;
        }

        private void CreateOne(string namePath)
        {
            // Unlike the enum overload, this one instantiates a copy of the loaded asset. The cast
            // throws if the asset is not an ExternalBehaviorTree.
            ExternalBehaviorTree tree = (ExternalBehaviorTree)UnityEngine.Object.Instantiate(Resources.Load(namePath));
            // Dictionary.Add throws ArgumentException if namePath is already cached.
            m_dicTree.Add(namePath, tree);
        }

        /// <summary>
        /// 创建一个类型的ai,如果没有这个类型，就创建一个
        /// </summary>
        /// <param name="type"></param>
        public void CreateOneType(int type)
        {
            EnemyModel.E_ENEMY_TYPE typeEnum = (EnemyModel.E_ENEMY_TYPE)type;
            // Preloads a type ahead of time using the same key as Get, so a later Get for it
            // returns the cached tree.
            if (!m_dicTree.ContainsKey(typeEnum.ToString()))
            {
                ExternalBehaviorTree tree = CreateOne(typeEnum);
                m_dicTree.Add(typeEnum.ToString(), tree);
            }
        }
    }
}

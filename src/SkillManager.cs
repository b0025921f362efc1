using UnityEngine;

/// <summary>
/// The player's skills: the one being released, and the hit it makes where it lands.
/// </summary>
public class SkillManager
{
    private static SkillManager m_instance;

    public static SkillManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new SkillManager();
        }
        return m_instance;
    }

    //当前释放的技能, set when the player releases one
    private SkillInfo m_curSkillInfo;

    public SkillInfo GetCurSkillInfo()
    {
        return m_curSkillInfo;
    }

    public void SetCurSkillInfo(SkillInfo _info)
    {
        m_curSkillInfo = _info;
    }

    /// <summary>
    /// 命中效果: the skill's hit effect at the point for the skill's duration, and its damage to
    /// every enemy within its range of the point.
    /// </summary>
    public void ActHitEffect(SkillInfo _info, Vector3 _pos)
    {
        if (_info == null)
        {
            Debug.Log("ActHitEffect skillInfo is null !");
            return;
        }
        GameObject _ef_res = Resources.Load("effect/" + _info.mres_hit_effect) as GameObject;
        if (_ef_res == null)
        {
            Debug.Log("ef_res is null !");
            return;
        }
        GameObject _ef_Obj = Object.Instantiate(_ef_res, _pos, Quaternion.identity);
        DamageInfo damage = new DamageInfo(_ef_Obj.transform, DamageInfo.DamageType.PlayerExplosion, _ef_Obj.transform, (int)_info.m_skill_damage);
        BattleUtil.AttackMulti(damage, _info.m_damage_scale, 1 << Layers.Enemy);
        AudioMusicManager.PlayEffectByID(_info.mres_Hit_body_sound);
        Object.Destroy(_ef_Obj, _info.m_skill_duration);
    }
}

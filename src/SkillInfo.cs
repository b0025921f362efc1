using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One release of a player skill: its values from the skill table and where it goes. The skill's
/// objects pass it along in their messages.
/// </summary>
public class SkillInfo
{
    //技能伤害, dealt as a whole number
    public float m_skill_damage;
    //伤害范围
    public float m_damage_scale;
    //持续时间(秒)
    public float m_skill_duration;
    //技能特效, a view under effect/
    public string mres_prefab_name;
    //命中特效, a view under effect/
    public string mres_hit_effect;
    //命中音效
    public string mres_Hit_body_sound;
    //释放点
    public Transform m_ReleaseTransform;
    //目标点
    public Vector3 m_tarPosition;
    //目标: the colliders of the enemies it goes to
    public List<Transform> m_TargetTraList = new List<Transform>();
}

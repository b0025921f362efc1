using UnityEngine;

/// <summary>
/// The battle scene's manager of enemies, holding the scene's UI.
/// </summary>
public class EnemyBornManager : MonoBehaviour
{
    public static EnemyBornManager Instance;

    public GameObject m_sceneUI;

    void Awake()
    {
        Instance = this;
    }
}

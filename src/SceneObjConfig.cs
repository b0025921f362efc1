using UnityEngine;

/// <summary>
/// Marks a scene object with its config ids.
/// </summary>
public class SceneObjConfig : MonoBehaviour
{
    public int SceneObjID;
    public int BuffID;
}

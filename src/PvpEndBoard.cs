/*
 * Shows the Success or Fail banner, then two seconds later hides itself and builds pvp_victoryUi
 * under the scene canvas, whichever result was shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvpEndBoard : MonoBehaviour
{
    GameObject m_success;
    GameObject m_fail;

    void Awake()
    {
        m_success = this.transform.Find("Success").gameObject;
        m_fail = this.transform.Find("Fail").gameObject;
    }
    public void Init(bool _isVictory,int _why)
    {
        // Awake is called directly so both children are found even when Unity has not yet run
        // Awake on this object.
        Awake();
        m_success.SetActive(_isVictory);
        m_fail.SetActive(!_isVictory);

        TimerUtil.In(2.0f, () => {
            this.gameObject.SetActive(false);
            RectTransform ui = BattleUIManager.Instance.InitUI(EnemyBornManager.Instance.m_sceneUI.transform.Find("Canvas/resultSucess"), "PVP/pvp_victoryUi");
            ui.gameObject.name = "pvp_victoryUi";
        });
    }
}

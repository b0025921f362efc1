/*
 * Shows one leaderboard row. Awake caches four texts, and ShowUpdate fills in name, score and rank
 * from a RankInfo, then looks up a title for the division that PVP_PublicMethod derives from the
 * score.
 */
using bj;
using UnityEngine;
using UnityEngine.UI;

public class PvpActiveRankItem : MonoBehaviour
{
    private Text m_name;
    private Text m_score;
    private Text m_rank;
    private Text m_titleText;

    private void Awake()
    {
        m_name = transform.Find("nameText").GetComponent<Text>();
        m_score = transform.Find("scoreText").GetComponent<Text>();
        m_rank = transform.Find("rankText").GetComponent<Text>();
        m_titleText = transform.Find("titleText").GetComponent<Text>();
    }

    public void ShowUpdate(RankInfo data)
    {
        m_name.text = data.name;
        m_score.text = data.score.ToString();
        m_rank.text = data.rank.ToString();

        int _division = PVP_PublicMethod.GetDivision(data.score);
        // The division number, as a string key, selects the Division column of the PVP_points
        // table.
        m_titleText.text = PVP_points.Instance().getById(_division.ToString(), "Division");
    }
}

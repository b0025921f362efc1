/*
 * Shows one reward good as its item icon and a count written as X followed by the number, for
 * example X5.
 */
using UnityEngine;
using bj;
using UnityEngine.UI;

public class PvpActivityRewardItemCtr : MonoBehaviour
{
    public Image ItemImage;
    public Text ItemCountText;

    public void RenderItem(GoodsInfo info)
    {
        ItemImage.sprite = IconManager.Instance.GetSpriteOfItemByItemId(info.id);
        ItemCountText.text = string.Format("X{0}", info.num);
    }
}

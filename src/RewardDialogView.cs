/*
 * Holds a reward dialog's text and image, and init puts the message and sprite into them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardDialogView : MonoBehaviour
{
    public TextMeshProUGUI messageText;
    public Image rewardImage;

    public void init(string message, Sprite sprite)
    {
        messageText.SetText(message);
        rewardImage.sprite = sprite;
    }
}

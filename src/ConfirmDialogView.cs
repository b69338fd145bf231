/*
 * Holds a confirm dialog's message and its left, right and single buttons, each with its label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ConfirmDialogView : MonoBehaviour
{
    public TextMeshProUGUI messageText;

    public Button leftBtn;
    public Button rightBtn;
    public Button singleBtn;

    public Text leftBtnText;
    public Text rightBtnText;
    public Text singleBtnText;
}

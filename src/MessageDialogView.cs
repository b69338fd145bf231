/*
 * Holds the text component a message dialog shows its message in.
 */
using TMPro;
using UnityEngine;

public class MessageDialogView : MonoBehaviour
{
    public TextMeshProUGUI messageText;
}

/*
 * A modal frame reused through PrefabManager: show reparents the content panel under the scroll
 * view and hooks up the close button, and disShow calls GameManager.removeDialogList, releases the
 * frame to the pool, then runs closedAction.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ModalDialog : MonoBehaviour
{
    public Button closeBtn;
    public ScrollRect scrollRect;
    public Text titleText;

    public GameObject mainContentsPanel;
    public GameObject rootObject;

    //閉じるボタン押下時　未設定なら一番上のダイアログを閉じる
    public UnityAction closeBtnAction;
    //閉じた後
    public UnityAction closedAction;

    //表示
    public void show()
    {
        gameObject.SetActive(true);
        mainContentsPanel.transform.SetParent(scrollRect.transform);

        if (closeBtnAction != null)
        {
            // A set closeBtnAction replaces the default top-dialog close rather than adding to it.
            closeBtn.onClick.AddListener(closeBtnAction);
        }
        else
        {
            closeBtn.onClick.AddListener(() => GameManager.Instance.disShowDialog());
        }
    }

    //非表示　一覧から外してプレハブを解放
    public void disShow()
    {
        GameManager.Instance.removeDialogList();
        PrefabManager.Instance.ReleaseGameObject(gameObject);

        if (closedAction != null)
        {
            closedAction();
        }
    }
}

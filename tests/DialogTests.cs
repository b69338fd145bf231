/*
 * xUnit tests, built on GameTest's gameManager, of dialogs shown under a Canvas GameObject. They
 * check where a message dialog's view and frame are parented, that closing empties modalDialogList
 * and pools both for reuse, that the reward title is localized, that confirm views switch between
 * one and two buttons and lose old click listeners, and that disShowDialog closes only the top
 * dialog.
 */
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
    readonly GameObject canvas = new GameObject("Canvas");

    /// <summary>
    /// The last entry of modalDialogList, which these tests treat as the top dialog.
    /// </summary>
    ModalDialog TopDialog => gameManager.modalDialogList[gameManager.modalDialogList.Count - 1];

    [Fact]
    public void MessageDialogShowsInTheScrollViewAndClosesBackToThePool()
    {
        gameManager.showMessageDialog(canvas, canvas, "hello", "title");
        ModalDialog dialog = TopDialog;
        GameObject view = dialog.mainContentsPanel;
        Assert.Equal("hello", view.GetComponent<MessageDialogView>().messageText.text);
        Assert.Equal("title", dialog.titleText.text);
        Assert.Same(dialog.scrollRect.transform, view.transform.parent);
        Assert.Same(canvas.transform, dialog.transform.parent);

        // With no closeBtnAction set, this click closes through GameManager.disShowDialog.
        dialog.closeBtn.onClick.Invoke();
        Assert.Empty(gameManager.modalDialogList);
        Assert.False(view.activeSelf || dialog.gameObject.activeSelf);
        // The message view comes back from the pool as the same object, carrying the new text.
        MessageDialogView again = gameManager.createMessageDialog("again");
        Assert.Same(view, again.gameObject);
        Assert.Equal("again", again.messageText.text);

        // Showing again reuses the released frame and makes the view the ScrollRect's content.
        gameManager.showMessageDialog(canvas, canvas, "untitled");
        Assert.Same(dialog, TopDialog);
        Assert.Equal("untitled", TopDialog.mainContentsPanel.GetComponent<MessageDialogView>().messageText.text);
        Assert.Same(dialog.scrollRect.content, TopDialog.mainContentsPanel.transform);
    }

    [Fact]
    public void RewardDialogShowsTheMessageAndSpriteUnderALocalizedTitle()
    {
        gameManager.setLanguageSetting(1);
        Sprite sprite = new Sprite();
        gameManager.showRewardDialog(canvas, canvas, "100 gold", sprite);
        RewardDialogView view = TopDialog.mainContentsPanel.GetComponent<RewardDialogView>();
        Assert.Equal("100 gold", view.messageText.text);
        Assert.Same(sprite, view.rewardImage.sprite);
        Assert.Equal("[Reward Details]", TopDialog.titleText.text);
    }

    [Fact]
    public void ConfirmDialogShowsOneButtonOrTwoWithoutOldListeners()
    {
        ConfirmDialogView single = gameManager.createConfirmDialog("sure?", "OK");
        Assert.Equal("sure?", single.messageText.text);
        Assert.Equal("OK", single.singleBtnText.text);
        Assert.True(single.singleBtn.gameObject.activeSelf);
        Assert.False(single.leftBtn.gameObject.activeSelf || single.rightBtn.gameObject.activeSelf);
        // Released so that the next call takes the same view back from the pool.
        PrefabManager.Instance.ReleaseGameObject(single.gameObject);

        ConfirmDialogView pair = gameManager.createConfirmDialog("sure?", "Yes", "No");
        // The two-button call gets the released single-button view back, so it must reactivate
        // left and right and hide single.
        Assert.Same(single, pair);
        Assert.Equal("Yes", pair.leftBtnText.text);
        Assert.Equal("No", pair.rightBtnText.text);
        Assert.True(pair.leftBtn.gameObject.activeSelf && pair.rightBtn.gameObject.activeSelf);
        Assert.False(pair.singleBtn.gameObject.activeSelf);

        bool clicked = false;
        // A listener added outside createConfirmDialog must be gone once the view is reused.
        pair.leftBtn.onClick.AddListener(() => clicked = true);
        PrefabManager.Instance.ReleaseGameObject(pair.gameObject);
        gameManager.createConfirmDialog("again?", "Yes", "No").leftBtn.onClick.Invoke();
        Assert.False(clicked);
    }

    [Fact]
    public void DisShowDialogClosesOnlyTheTopDialog()
    {
        // Closing with no dialog open must not throw.
        gameManager.disShowDialog();
        ModalDialog first = gameManager.createModalDialog(canvas, canvas, new GameObject("first"), "first");
        gameManager.showDialog(first);
        ModalDialog second = gameManager.createModalDialog(canvas, canvas, new GameObject("second"), "second");
        gameManager.showDialog(second);

        bool closed = false;
        // The callback runs, and only second, the last one shown, is closed.
        gameManager.disShowDialog(() => closed = true);
        Assert.True(closed);
        Assert.Equal(new[] { first }, gameManager.modalDialogList);
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
    }
}

// Stand-in for the lab app host's UIPanelAnimation: a pop-up box that opens (shown, scaled up) and closes (scaled down,
// then hidden and the callback run), with DOTween's timing.
using System;
using DG.Tweening;
using UnityEngine;

public partial class UIPanelAnimation : MonoBehaviour
{
    public void OpenAnimation()
    {
        transform.DOKill();
        gameObject.SetActive(true);
        transform.DOScale(Vector3.one, 0.2f);
    }

    public void CloseAnimation(Action onClosed)
    {
        transform.DOKill();
        transform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
        {
            gameObject.SetActive(false);
            onClosed?.Invoke();
        });
    }
}

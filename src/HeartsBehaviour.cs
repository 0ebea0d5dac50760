/*
 * Refills the lives count kept in SaveManager over real time, one heart per 20 minutes up to 5,
 * measured from a timestamp stored in the save. SaveManager calls Update every frame, and the
 * other methods call it around each change. Update credits the periods that have fully elapsed and
 * builds the countdown text to the next heart. RemoveOneHeart and AddXHearts change the count, and
 * only AddXHearts saves.
 */
using UnityEngine;
using System;
using System.Collections;
using DG.Tweening;

public static class HeartsBehaviour
{
    public const int _maxHearts = 5;
    public const int _minutesForNewHeart = 20;
    public static string _timeLeftUntilNewHeart = string.Empty;

    public static void Update()
    {
        SaveManager save = SaveManager.singleton;
        if (save == null) return;
        // Infinite lives pins the count at the maximum. Otherwise, saved values outside 0..5 are
        // clamped.
        save._heartsCount = save._hasInfiniteLifes ? _maxHearts : Mathf.Clamp(save._heartsCount, 0, _maxHearts);
        if (save._heartsCount == _maxHearts)
        {
            _timeLeftUntilNewHeart = string.Empty;
            return;
        }
        DateTime now = DateTime.Now;
        // A timestamp in the future, for example after the device clock moved back, is pulled back
        // to now. This means the wait never exceeds one period.
        if (save._minutesPourAdHearts > now) save._minutesPourAdHearts = now;
        // The timestamp advances by whole periods, so partial progress carries over. Example: 2
        // hearts with the timestamp 45 minutes old adds 2 hearts and moves the timestamp forward
        // 40 minutes, leaving a countdown of 15 minutes.
        while (save._heartsCount < _maxHearts && now >= save._minutesPourAdHearts.AddMinutes(_minutesForNewHeart))
        {
            save._heartsCount++;
            save._minutesPourAdHearts = save._minutesPourAdHearts.AddMinutes(_minutesForNewHeart);
        }
        _timeLeftUntilNewHeart = save._heartsCount < _maxHearts
            ? U.FormatSeconds((float)(save._minutesPourAdHearts.AddMinutes(_minutesForNewHeart) - now).TotalSeconds)
            : string.Empty;
    }

    public static void RemoveOneHeart()
    {
        SaveManager save = SaveManager.singleton;
        if (save._hasInfiniteLifes) return;
        Update();
        // At full hearts the timestamp is stale, so the period restarts now. Without this, the
        // next Update would at once refill the heart just removed.
        if (save._heartsCount == _maxHearts) save._minutesPourAdHearts = DateTime.Now;
        if (save._heartsCount > 0) save._heartsCount--;
        Update();
    }

    public static void AddXHearts(int count)
    {
        SaveManager save = SaveManager.singleton;
        save._heartsCount = Mathf.Clamp(save._heartsCount + count, 0, _maxHearts);
        Update();
        save.SaveGame();
    }

    public static IEnumerator FX()
    {
        Debug.Log("Hearts: " + SaveManager.singleton._heartsCount + "/" + _maxHearts);
        GameObject panel = GameObject.Find("UI Root/PopAchatNonPremium/ADPanel");
        if (panel != null)
        {
            panel.transform.DOScale(1.2f, 0.15f).SetEase(Ease.OutSine);
            panel.transform.DOScale(1f, 0.15f).SetEase(Ease.InSine).SetDelay(0.15f);
        }
        // Waits 0.75 s, longer than both 0.15 s scale tweens together, before closing the purchase
        // popup.
        yield return new WaitForSeconds(0.75f);
        GameObject menu = GameObject.Find("MenuManager");
        if (menu != null) menu.GetComponent<MenuPrincipalManager>().ClosePurchaseCompleteGame();
    }
}

/*
 * Shows a currency balance as a number that rolls toward the stored funds. Check reads the balance
 * and starts CountTo, which animates from the last shown value. Check runs on Start, on every
 * enable and after each Buy call.
 */
using SIS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleUpdater : MonoBehaviour
{
    private BattleUI ui;
    [Header("IAP (USE ONLY ID)")]
    public Button potionBttn;
    public Button superBttn;
    public Button extremepotionBttn;
    public Button maxPotionBttn;

    [Header("Counter")]
    public Text goldTxt;
    public string currency;
    private int curValue;
    public float duration = 1;

    private void Awake()
    {
        ui = FindObjectOfType<BattleUI>();
    }

    void Start()
    {
        Check();
    }

    private void OnEnable()
    {
        Check();
    }

    public void Buy(string i)
    {
        switch (i)
        {
            case "Potion":
                break;

            case "Super Potion":
                break;

            case "ePotion":
                break;

            case "mxPotion":
                break;
        }
        Check();
    }

    void Check()
    {
        StartCoroutine(CountTo(DBManager.GetFunds(currency)));
    }

    /// <summary>
    /// The count is linear and truncated to an int each frame. For example, with start 0, target
    /// 100 and duration 1, the label shows 50 at timer 0.5. A duration of zero or less skips the
    /// loop, and the closing lines always set the exact target.
    /// </summary>
    IEnumerator CountTo(int target)
    {
        int start = curValue;

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            curValue = (int)Mathf.Lerp(start, target, progress);

            goldTxt.text = curValue + string.Empty;
            yield return null;
        }

        curValue = target;
        goldTxt.text = curValue + string.Empty;
    }
}

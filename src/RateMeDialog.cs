/*
 * Rating prompt driven by a "need_ask" flag, which is kept in PlayerPrefs and defaults to true.
 * The dialog can only show while the flag is set. RateNow clears the flag for good and opens the
 * store page. GoToRate also opens the page but keeps asking, and RateLater only hides the dialog.
 */
using UnityEngine;

public class RateMeDialog : MonoBehaviour {
    public static RateMeDialog Instance;

    public GameObject dialog;

    private string ask_key = "need_ask";

    private bool enable;

    private bool need_ask;

    public string package_name;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Init();
    }

    public void Init()
    {
        enable = false;
        dialog.SetActive(false);

        if (PlayerPrefs.HasKey(ask_key))
        {
            need_ask = PlayerPrefs.GetInt(ask_key) == 1;
        }
        else
        {
            need_ask = true;

            PlayerPrefs.SetInt(ask_key, need_ask ? 1 : 0);
        }
    }

    public bool IsEnabled()
    {
        return enable;
    }

    public void EnableDialog(bool _enable)
    {
        // Once need_ask is false, _enable is ignored and the dialog stays hidden, so it cannot
        // reappear after RateNow.
        if (need_ask)
        {
            enable = _enable;
        }
        else
        {
            enable = false;
        }

        dialog.SetActive(enable);
    }

    public void AskRate()
    {
        // Passing need_ask means the dialog shows exactly when asking is still wanted.
        EnableDialog(need_ask);
    }

    public void RateLater()
    {
        EnableDialog(false);
    }

    public void RateNow()
    {
        need_ask = false;
        // Stored at once, so later sessions read 0 in Init and never show the prompt again.
        PlayerPrefs.SetInt(ask_key, need_ask ? 1 : 0);
        Application.OpenURL("market://details?id=" + package_name);
        EnableDialog(false);
    }

    public void GoToRate()
    {
        Application.OpenURL("market://details?id=" + package_name);
        EnableDialog(false);
    }
}

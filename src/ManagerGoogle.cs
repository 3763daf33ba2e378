/*
 * Starts a native Android service and billing, then shows a banner ad unless the player has bought
 * ad removal. The ad-removal flag is kept in PlayerPrefs so that it survives restarts. A purchase
 * reported with SKU "admob" sets the flag, hides the banner and hides the purchase button.
 * Purchase and Consume do nothing until billing reports that it is initialised.
 */
using UnityEngine;
using Ralvoro.Google.Billing;

public class ManagerGoogle : MonoBehaviour {
    public static ManagerGoogle Instance;

    private int admob_disabled;

    public GameObject purchase_btn;

    void Awake()
    {
        Instance = this;
    }

	public void Init()
	{
        Service.ServiceInit("47");
        Service.ServiceStart();

        BillingInit();

        // On first run this writes 0, so the key exists afterwards and ads stay on until a
        // purchase stores 1.
        if (PlayerPrefs.HasKey("AdmobDisabled")){
            admob_disabled = PlayerPrefs.GetInt("AdmobDisabled");
        }
        else{
            admob_disabled = 0;
            PlayerPrefs.SetInt("AdmobDisabled", admob_disabled);
        }

        if (!IsAdmobDisabled())
        {
            ShowSmallBanner();
        }
		
	}

    public void InitFacebook()
    {
        
    }

    private void FacebookPost()
    {
        
    }

    public void FacebookButton()
    {
       
    }

    public void ShowFullscreenBanner()
    {
        if(!IsAdmobDisabled())
            AdmobManager.instance.LoadAndShowInterstital();
    }

    public void ShowSmallBanner()
    {
        if (!IsAdmobDisabled())
            AdmobManager.instance.Show();
    }

    public void DisableAdmob()
    {
        admob_disabled = 1;

        PlayerPrefs.SetInt("AdmobDisabled", admob_disabled);

        AdmobManager.instance.Hide();

        purchase_btn.SetActive(false);
    }

    public bool IsAdmobDisabled()
    {
        return admob_disabled == 1;
    }

    
    public static void BillingInit()
    {
        Billing.init();
    }

    public static void Purchase(string _SKU)
    {
        // A call made before billing is initialised is dropped, not queued.
        if (Billing.s_isInited)
        {
			BillingSingletone<BillingListener>.instance.purchase(_SKU);
        }
    }

    public static void Consume(string _SKU)
    {
        if (Billing.s_isInited)
        {
			// Only consumes a SKU that the inventory already marks as purchased.
			if (BillingSingletone<BillingListener>.instance.s_inventory.IsProductPurchased(_SKU))
            {
                Billing.consume(_SKU);
            }
        }

    }

    /// <summary>
    /// This method is static but goes through Instance, so Awake must have run on the scene object
    /// before a purchase is reported.
    /// </summary>
    public static void OnPurchase(GooglePurchaseTemplate _purchase)
    {
        if(_purchase.m_SKU == "admob")
        {
            Instance.DisableAdmob();
        }
    }

    public static void OnConsume(GooglePurchaseTemplate _purchase)
    {
        
    }
}

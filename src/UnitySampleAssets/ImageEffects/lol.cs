/*
 * Shows the remote VersionBool flag in a label each frame, requests interstitial ads on a timer,
 * and offers actions for throwing, spawning a cube beside the camera, quitting and starting
 * purchases. Remote Settings updates and successful purchases come back through the two handlers
 * subscribed in Start; a completed premium purchase turns on Bloom on the main camera.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
public class lol : MonoBehaviour {

    public UnityEngine.UI.Text pxAmount;
    public GameObject cube;

    public float amount = 10f;
    private bool versionBool = false;

    // Use this for initialization
    void Start () {
        // First ad request comes 10 seconds after Start, then one every 50 seconds.
        InvokeRepeating("Ads", 10f, 50f);
        // versionBool stays false until Remote Settings delivers an update, so the label reads "False"
        // before then.
        RemoteSettings.Updated += new RemoteSettings.UpdatedEventHandler(OnRemoteSettingsUpdated);
        SIS.IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
    }
	
	// Update is called once per frame
	void Update () {
        pxAmount.text = versionBool.ToString();
    }

    void OnRemoteSettingsUpdated()
    {
        // Returns false when the key is absent, since no default is passed.
        versionBool = RemoteSettings.GetBool("VersionBool");
    }

    public void Throw()
    {
        // From the default 10, ten calls reach 0 and later calls change nothing.
        if (amount > 0) amount -= 1;
    }

    public void craft()
    {
        // Spawns one unit along world x from the camera, ignoring the camera's facing.
        Vector3 pos = new Vector3(Camera.main.transform.position.x + 1, Camera.main.transform.position.y, Camera.main.transform.position.z);
        Instantiate(cube, pos, Quaternion.identity);
    }

    void Ads()
    {
        AdColony.AdOptions options = new AdColony.AdOptions();
        options.ShowPrePopup = false;
        options.ShowPostPopup = false;

        AdColony.Ads.RequestInterstitialAd(Constants.InterstitialZoneID, options);
    }

    public void Quit()
    {
        AdColony.AdOptions options = new AdColony.AdOptions();
        options.ShowPrePopup = false;
        options.ShowPostPopup = false;

        AdColony.Ads.RequestInterstitialAd(Constants.InterstitialZoneID, options);
        Application.Quit();
    }

    public void Gold()
    {
        SIS.IAPManager.PurchaseProduct("gold150");
        SIS.IAPManager.PurchaseProduct("gold450");
        SIS.IAPManager.PurchaseProduct("gold800");
        SIS.IAPManager.PurchaseProduct("gold1650");
        SIS.IAPManager.PurchaseProduct("gold3300");
    }

    public void Drape()
    {
        SIS.IAPManager.PurchaseProduct("d50");
        SIS.IAPManager.PurchaseProduct("d160");
        SIS.IAPManager.PurchaseProduct("d260");
        SIS.IAPManager.PurchaseProduct("d530");
        SIS.IAPManager.PurchaseProduct("d1500");
    }

    public void Premium()
    {
        SIS.IAPManager.PurchaseProduct("premium");
    }

    public void HandleSuccessfulPurchase(string id)
    {
        switch (id)
        {
            case "premium":
                {
                    // Needs a Bloom component already on the main camera; this only enables it.
                    Camera.main.gameObject.GetComponent<Bloom>().enabled = true;
                    break;
                }
        }
    }
}
}

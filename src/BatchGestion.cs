/*
 * Turns Batch plugin unlock events into in-game rewards and pop-ups. Start fills in the
 * RandomLandscape reference if it is unset. It then subscribes handlers for automatic offers,
 * restore success, restore failure and failed code redemption, and finally configures and starts
 * the plugin. The automatic-offer and restore-success paths both pass each feature reference to
 * unlockOffer. Failures are shown in a pop-up with the reason appended.
 */
using UnityEngine;
using System.Collections.Generic;
using Batch;


public class BatchGestion : MonoBehaviour
{
    public BatchPlugin BatchPlugin;

    public PopUpPanel myPopUp;
    public RandomLandscape mainScript;
    // Use this for initialization
    void Start()
    {
        if (mainScript == null)
        {
            mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
        }
     
        BatchPlugin.Unlock.RedeemAutomaticOffer += BatchRedeemAutomaticOffer;

        BatchPlugin.Unlock.RestoreSuccess += BatchRestoreSuccess;
        BatchPlugin.Unlock.RestoreFailed += BatchRestoreFailed;

        BatchPlugin.Unlock.RedeemCodeFailed += BatchRedeemCodeFailed;

        //START SNIPPET : RegisterDeviceToken
        BatchPlugin.Push.GCMSenderID = "YOUR_GCM_SENDER_ID";
        //FINISH SNIPPET : RegisterDeviceToken

        //START SNIPPET : StartPlugin
        Config config = new Config();
        config.IOSAPIKey = "YOUR_IOS_API_KEY";
        config.AndroidAPIKey = "YOUR_ANDROID_API_KEY";

        BatchPlugin.StartPlugin(config);

        //FINISH SNIPPET : StartPlugin
    }
    //START SNIPPET : RedeemOffers
    private void BatchRedeemAutomaticOffer(Offer offer)
    {

        foreach (Feature feature in offer.Features)
        {
            string featureReference = feature.Reference;
            string featureValue = feature.Value;

            // Each feature is unlocked by its reference alone, and unlockOffer ignores any
            // reference other than NOADSAPPGRATIS.
            unlockOffer(featureReference);
        }
        // Resources are only logged with their quantity and are never credited.
        foreach (Resource resource in offer.Resources)
        {
            string resReference = resource.Reference;
            int resQuantity = resource.Quantity;
            print(resReference + "    " + resQuantity);
        }

    }
    /// <summary>
    /// isRestore separates a restore, which only shows the restore message, from a first redeem,
    /// which also credits 4000 coins through the store; both set the noAds preference to 1.
    /// </summary>
    public void unlockOffer(string offerName, bool isRestore = false)
    {
        if (offerName == "NOADSAPPGRATIS")
        {
            if (isRestore)
            {
                myPopUp.DisplayPopUp(mainScript.myLanguage.getText("message_appgratis_noads_restore"));
            }
            else
            {
                myPopUp.DisplayPopUp(mainScript.myLanguage.getText("message_appgratis_noads"));
                mainScript.myStore.CreditPurchaseMoney(4000); 
            }

            PlayerPrefs.SetInt("noAds", 1);
        }


    }
    //FINISH SNIPPET : RedeemOffers

    //START SNIPPET : RestoreOffers
    public void Restore()
    {

        // Results come back through BatchRestoreSuccess or BatchRestoreFailed, which Start
        // subscribes.
        BatchPlugin.Unlock.Restore();
    }

    private void BatchRestoreSuccess(List<Feature> features)
    {
        foreach (Feature feature in features)
        {
            string featureReference = feature.Reference;
            string featureValue = feature.Value;

            // Passes isRestore as true so restored offers set noAds without crediting coins.
            unlockOffer(featureReference, true);
        }
    }
    //FINISH SNIPPET : RestoreOffers

    //START SNIPPET : RestoreOffers
    private void BatchRestoreFailed(FailReason reason)
    {
        
        myPopUp.DisplayPopUp("sorry, an error was occured\n" + reason);
    }
    //FINISH SNIPPET : RestoreOffers

    //START SNIPPET : RedeemCodeFailed
    private void BatchRedeemCodeFailed(string code, FailReason reason, CodeErrorInfo infos)
    {
        myPopUp.DisplayPopUp("sorry, an error was occured\n" + reason + "\n" + infos);
    }
    //FINISH SNIPPET : RedeemCodeFailed

    // Update is called once per frame
    void Update()
    {

    }
}

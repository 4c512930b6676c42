using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


/// <summary>
/// Daily quest panel. Quests 1 to 3 are counters checked against their goals. Quest 4 is a flag set
/// by a finished rewarded ad, and it plays no part in unlocking the claim button.
/// </summary>
public class DailyQuestModuleGUI : MonoBehaviour
{

    [Header("Game Manager Script référence")]
    public GameManagerScript GMS;

    [Header("UI Elements related to quests")] 
    public Text quest1ProgressText; //UI elements updated constantly but not when rewards are given
    public Text quest2ProgressText;
    public Text quest3ProgressText;
    public Image quest1ProgressBar;
    public Image quest2ProgressBar;
    public Image quest3ProgressBar;
    public Image quest4CheckBoxImage;
    
    [Header("Quests tracker")]
    public int quest1Value; //Number of shoot performed
    public int quest1ValueToReach; 
    public int quest2Value; //Number of enemies killed
    public int quest2ValueToReach;
    public int quest3Value; //Number of super shots
    public int quest3ValueToReach;
    public bool quest4AdWatched; //Quest won by watching an Ad

    [Header("Other UI Elements")]
    public Text numberOfDailyQuestRewardedText;
    public int numberOfDailyQuestRewarded;
    public Button claimButton; //When off : black, when on blue and clickable to receive reward
    public GameObject annoncePanel; //Panel to confirm we want to watch an ad & annonce the reward in the same time
    public Text upgrade1Text; //Text on the reward panel to explain reward 1
    public Text upgrade2Text;//Text to explain reward 2
    public Text upgrade3Text;//Text to explain reward 3
    public Text upgrade4Text;//Text to explain reward 4
    public Text upgrade5Text;//Text to explain reward 5

    [Header("New quest reward system")] //Used for reward animations
    public GameObject questPanel1; //ON UI : object the player can want to shoot
    public GameObject questPanel2;
    public GameObject questPanel3;
    public GameObject questRewardPanel1; //Reward UI (3 panels to explain the 3 possible rewards we have
    public GameObject questRewardPanel2;
    public GameObject questRewardPanel3;
    public RectTransform panelPosition1; //Target position when animation is performed
    public Image ImageReward11; //Image type 1 for panel 1
    public Text TextReward1; //Text for panel 1
    public Image ImageReward12; //Image type 2 for panel 1
    public RectTransform panelPosition2;
    public Image ImageReward21;
    public Text TextReward2;
    public Image ImageReward22;
    public RectTransform panelPosition3;
    public Image ImageReward31;
    public Text TextReward3;
    public Image ImageReward32;
    
    [Header("Image references")] 
    public Sprite forceSprite;
    public Sprite criticalSprite;
    public Sprite energySprite;
    public Sprite bounceSprite;

    public bool rewardIsBeingGiven;




    

    //When we click on the claim button, the Coroutine is launched to perform the animation. 


    public void Open()
    {
        UpdateUI();
    }



    public void UpdateUI()
    {
        quest1ProgressText.text = quest1Value.ToString() + "/" + quest1ValueToReach.ToString();
        quest2ProgressText.text = quest2Value.ToString() + "/" + quest2ValueToReach.ToString();
        quest3ProgressText.text = quest3Value.ToString() + "/" + quest3ValueToReach.ToString();

        // The float casts matter: integer division would show 0 until the goal is met (3/5 = 0,
        // but 3f/5f = 0.6). A count past its goal gives a ratio above 1 (7/5 = 1.4), and the bar
        // simply shows full.
        quest1ProgressBar.fillAmount = (float) quest1Value / (float) quest1ValueToReach;
        quest2ProgressBar.fillAmount = (float) quest2Value / (float) quest2ValueToReach;
        quest3ProgressBar.fillAmount = (float) quest3Value / (float) quest3ValueToReach;

        

        if (quest4AdWatched)
        {
            quest4CheckBoxImage.gameObject.SetActive(true);
        }
        else
        {
            quest4CheckBoxImage.gameObject.SetActive(false);
        }

        CheckForRewardButton();

    }

    
    //After claiming rewards, we reset the values of the quests and the ResetWatchAd Second chance roll
    public void ResetQuests()
    {
        quest1Value = 0;
        quest2Value = 0;
        quest3Value = 0;

        // The int Random.Range call excludes its max, but this float one includes it. The ad quest
        // is cleared only about a third of the time; otherwise the tick carries into the next
        // round.
        if (Random.Range(0,1f)>0.66f)
        {
            ResetWatchedAd();
        }
        
        UpdateUI();
    }

    public void ResetWatchedAd()
    {
        quest4AdWatched = false;
    }

    public void CheckForRewardButton()
    {
        //If player has accomplished the 3 quests, then the claim button become clickable
        if (quest1Value >= quest1ValueToReach && quest2Value >= quest2ValueToReach && quest3Value >= quest3ValueToReach)
        {
            claimButton.interactable = true;
        }
        //Else, stays black
        else
        {
            claimButton.interactable = false;
        }
    }

    public void ClickOnClaimButton()
    {
        //Launches reward animation, unless one is already being given
        if (!rewardIsBeingGiven)
            StartCoroutine(UpgradeModule());
    }

    public void ClickOnAdButton()
    {
        ShowRewardedAd();
    }

    public IEnumerator UpgradeModule()
    {
        // Stays true for the whole animation and is cleared only after the save. If the coroutine
        // is stopped early, it stays true.
        rewardIsBeingGiven = true;
        
        yield return null;

        //We give rewards
        //mais on attend avant de donner
        

        int r = Random.Range(0, 100); //Random reward for reward 1
        // The int roll is 0 to 99: 76-99 (24%) energy, 51-75 (25%) bounce, 26-50 (25%) critical,
        // 0-25 (26%) force.
        if (r>75)
        {
            // Energy caps at 10, and bounce at 20 below. Past a cap, the roll turns into +1 force.
            if (GMS.energyLevel < 10)
            {
                TextReward1.text = "+1 Energy";
                ImageReward11.sprite = energySprite;
                ImageReward12.sprite = energySprite;
                GMS.energyLevel += 1;
            }
            else
            {
                TextReward1.text = "+1 Force improved";
                ImageReward11.sprite = forceSprite;
                ImageReward12.sprite = forceSprite;
                GMS.throwingForce += 1;
            }
        }
        else if (r > 50)
        {
            if (GMS.bounceResistance < 20)
            {
                TextReward1.text = "+1 Bounce";
                ImageReward11.sprite = bounceSprite;
                ImageReward12.sprite = bounceSprite;
                GMS.bounceResistance += 1;
            }
            else
            {
                TextReward1.text = "+1 Force";
                ImageReward11.sprite = forceSprite;
                ImageReward12.sprite = forceSprite;
                GMS.throwingForce += 1;
            }
        }
        else if (r > 25)
        {
            TextReward1.text = "+1 Critical";
            ImageReward11.sprite = criticalSprite;
            ImageReward12.sprite = criticalSprite;
            GMS.superShootMultiplicator += 1;
        }
        else
        {
            TextReward1.text = "+1 Force";
            ImageReward11.sprite = forceSprite;
            ImageReward12.sprite = forceSprite;
            GMS.throwingForce += 1;
        }
        
        // Reward 3 is rolled before reward 2. Each roll reads the caps after the earlier rolls
        // have raised them, so with energy at 9, only the first energy roll gives energy and a
        // later one gives force.
        r = Random.Range(0, 100); //Random reward for reward 3
        if (r>75)
        {
            if (GMS.energyLevel < 10)
            {
                TextReward3.text = "+1 Energy";
                ImageReward31.sprite = energySprite;
                ImageReward32.sprite = energySprite;
                GMS.energyLevel += 1;
            }
            else
            {
                TextReward3.text = "+1 Force improved";
                ImageReward31.sprite = forceSprite;
                ImageReward32.sprite = forceSprite;
                GMS.throwingForce += 1;
            }
        }
        else if (r > 50)
        {
            if (GMS.bounceResistance < 20)
            {
                TextReward3.text = "+1 Bounce";
                ImageReward31.sprite = bounceSprite;
                ImageReward32.sprite = bounceSprite;
                GMS.bounceResistance += 1;
            }
            else
            {
                TextReward3.text = "+1 Force";
                ImageReward31.sprite = forceSprite;
                ImageReward32.sprite = forceSprite;
                GMS.throwingForce += 1;
            }
        }
        else if (r > 25)
        {
            TextReward3.text = "+1 Critical";
            ImageReward31.sprite = criticalSprite;
            ImageReward32.sprite = criticalSprite;
            GMS.superShootMultiplicator += 1;
        }
        else
        {
            TextReward3.text = "+1 Force";
            ImageReward31.sprite = forceSprite;
            ImageReward32.sprite = forceSprite;
            GMS.throwingForce += 1;
        }
        
        r = Random.Range(0, 100); //Random reward for reward 2
        if (r>75)
        {
            if (GMS.energyLevel < 10)
            {
                TextReward2.text = "+1 Energy";
                ImageReward21.sprite = energySprite;
                ImageReward22.sprite = energySprite;
                GMS.energyLevel += 1;
            }
            else
            {
                TextReward2.text = "+1 Force improved";
                ImageReward21.sprite = forceSprite;
                ImageReward22.sprite = forceSprite;
                GMS.throwingForce += 1;
            }
        }
        else if (r > 50)
        {
            if (GMS.bounceResistance < 20)
            {
                TextReward2.text = "+1 Bounce";
                ImageReward21.sprite = bounceSprite;
                ImageReward22.sprite = bounceSprite;
                GMS.bounceResistance += 1;
            }
            else
            {
                TextReward2.text = "+1 Force";
                ImageReward21.sprite = forceSprite;
                ImageReward22.sprite = forceSprite;
                GMS.throwingForce += 1;
            }
        }
        else if (r > 25)
        {
            TextReward2.text = "+1 Critical";
            ImageReward21.sprite = criticalSprite;
            ImageReward22.sprite = criticalSprite;
            GMS.superShootMultiplicator += 1;
        }
        else
        {
            TextReward2.text = "+1 Force";
            ImageReward21.sprite = forceSprite;
            ImageReward22.sprite = forceSprite;
            GMS.throwingForce += 1;
        }
        

        
        //Animations
        RectTransform rt1 = questRewardPanel1.GetComponent<RectTransform>();
        RectTransform rt2 = questRewardPanel2.GetComponent<RectTransform>();
        RectTransform rt3 = questRewardPanel3.GetComponent<RectTransform>();

        // Start positions are taken before any motion so the panels can return to them at the end.
        Vector3 initialPos1 = rt1.localPosition;
        Vector3 initialPos2 = rt2.localPosition;
        Vector3 initialPos3 = rt3.localPosition;
        
        // Steps i = 0, 0.1, ... for about ten frames, so the speed depends on frame rate. Each
        // step lerps from the current value, not the start, so the motion eases out. The first
        // step (i = 0) does not move, and the last stops near the target rather than on it.
        for (float i = 0; i < 1; i += 0.1f)
        {
            //On UI : rewards are lerped towards the player to have an animation
            rt1.localPosition = Vector3.Lerp(rt1.localPosition, panelPosition1.localPosition, i);
            
            
            //Progress bar are lerped to zero at the same time to match the UI motion/color
            quest1Value = (int)Mathf.Lerp(quest1Value, 0, i);
            // UpdateUI also rechecks the claim button, so it turns non-interactable as soon as
            // quest 1 falls below its goal. This applies only when the goal is above 0.
            UpdateUI();
            yield return null;
        }

        // Forces an exact zero in case the truncated lerp stopped above it.
        quest1Value = 0;
        UpdateUI();
        yield return new WaitForSeconds(0.5f);
        //panel1 is animated towards the player. Repeat the same for reward 2 & 3


        for (float i = 0; i < 1; i += 0.1f)
        {
            rt2.localPosition = Vector3.Lerp(rt2.localPosition, panelPosition2.localPosition, i);

            quest2Value = (int)Mathf.Lerp(quest2Value, 0, i);
            UpdateUI();
            yield return null;
        }
        
        quest2Value = 0;
        UpdateUI();

        yield return new WaitForSeconds(0.5f);
        for (float i = 0; i < 1; i += 0.1f)
        {
            rt3.localPosition = Vector3.Lerp(rt3.localPosition, panelPosition3.localPosition, i);

            quest3Value = (int)Mathf.Lerp(quest3Value, 0, i);
            UpdateUI();
            yield return null;
        }

        quest3Value = 0;
        UpdateUI();
        
        


        yield return new WaitForSeconds(0.5f);
        //Panels go back to their initial position
        for (float i = 0; i < 1; i += 0.1f)
        {
            rt1.localPosition = Vector3.Lerp(rt1.localPosition, initialPos1, i);
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);
        for (float i = 0; i < 1; i += 0.1f)
        {
            rt2.localPosition = Vector3.Lerp(rt2.localPosition, initialPos2, i);
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);
        for (float i = 0; i < 1; i += 0.1f)
        {
            rt3.localPosition = Vector3.Lerp(rt3.localPosition, initialPos3, i);
            yield return null;
        }
        
        //reset quests related stuff
        GMS.numberOfTimePlayerClaimedRewardForQuests++;
        //On choisis la difficulté des prochains objectifs
        quest1ValueToReach += Random.Range(1, 3);
        quest2ValueToReach += Random.Range(1, 4);
        quest3ValueToReach += Random.Range(1, 2);

        //On reset quete
        ResetQuests();
        
        //On updagte les textes d'UI restant : nombre de quetes accomplies & parametres cannon
        GetComponent<CannonParametreGUI>().UpdateUI();
        UpdateUI();
        // Saves only after the stats, the claim count and the new goals are all set.
        GMS.SaveGame();
        
        rewardIsBeingGiven = false;

    }

    public void ShowRewardedAd()
    {
        // When no ad is ready, the click does nothing and shows nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

        }
    }

    

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                quest4AdWatched = true;
                GMS.adWatchingMenu.SetActive(false);
                // Every finished ad adds 3 boosted shots, even when quest 4 is already ticked.
                GMS.boostedShootsThanksToAdWatechd += 3;
                GMS.canonParametreGUI.UpdateUI();
                // Replaces the current energy with one use's cost; it does not add to it.
                GMS.energy = GMS.EnergyCostPerUse;

                // Refreshed again so the cannon UI shows the new energy value.
                GMS.canonParametreGUI.UpdateUI();
                UpdateUI();

                break;
            // A skipped or failed ad gives no reward and leaves quest 4 as it was.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


}

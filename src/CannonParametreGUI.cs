/*
 * Drives the cannon settings panel: projectile choice, super power and stat display. Projectile
 * indices 0-19 encode a family (index / 4) and a colour (index % 4). Every selection change calls
 * UpdateUI, which refreshes the labels. Its bullet and colour steps both end in ChangeBullet, so
 * the active projectile is swapped twice per refresh. Open refuses while a shot is under way, and
 * Close saves the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class CannonParametreGUI : MonoBehaviour
{
    [Header("Game Manager Script référence")]
    public GameManagerScript GMS;
    [Header("UI references")]
    public Text bulletText;
    public Text superPowerText;
    public Image colorImage;
    public Text forceText;
    public Text criticalText;
    public Image energyImage;
    public Image bounceImage;
    
    public Text maxDistanceText;
    public Text maxSpeedText;
    public Text maxKillText;



    [Header("Color references")]
    public Color blue;
    public Color red; 
    public Color green;
    public Color purple;

    /// <summary>
    /// Starts at 3, which UpdateSuperPowerInformation matches to no power. The label stays
    /// unchanged until ChangeSuperPowerIndex brings the value into 0-2.
    /// </summary>
    public int superPowerindex = 3;
    public Text remainingBoostedShootThanksToAdWatchedText;

    void Awake() {
    }
    
    void Update () {
    }

    public void UpdateUI(){
        UpdateBulletInformation();
        UpdateSuperPowerInformation();
        UpdateColorInformation();
        UpdateLevelsInformation();

        remainingBoostedShootThanksToAdWatchedText.text = GMS.boostedShootsThanksToAdWatechd.ToString();
    }

    public void Open(){
        // Refuses while the projectile is thrown, being thrown or being stopped.
        if(GMS.projectile.isThrown || GMS.projectile.isBeingThrown || GMS.projectile.isBeingStop){
            return;
        }
        gameObject.SetActive(true);
        GetComponent<DailyQuestModuleGUI>().Open();
        UpdateUI();
        
    }

    public void Close(){
        // Blocked while the daily quest reward is being given. Saving happens only when the close
        // goes through.
        if(GetComponent<DailyQuestModuleGUI>().rewardIsBeingGiven){
            return;
        }

        gameObject.SetActive(false);
        GMS.SaveGame();
    }

    public void ChangeBulletIndex(int n){
        // A step of ±4 changes the family and wraps over 20, e.g. 18 + 4 = 22 becomes 2. A step of
        // ±1 cycles the colour inside the current block of four, e.g. 7 + 1 = 8 becomes 4 and 4 -
        // 1 = 3 becomes 7. Any other step is stored unchecked.
        int i = GMS.currentProjectileIndex + n;

        if(n == 4 || n == -4){
            if(i > 19){
                i -= 20;
            }

            if(i < 0){
                i = 20 + i;
            }
        }

        if(n == 1 || n == -1){
            if(GMS.currentProjectileIndex == 0 || GMS.currentProjectileIndex == 1 || GMS.currentProjectileIndex == 2 || GMS.currentProjectileIndex == 3){
                if(i > 3){
                    i -= 4;
                }

                if(i < 0){
                    i = 4 + i;
                }
            }

            if(GMS.currentProjectileIndex == 4 || GMS.currentProjectileIndex == 5 || GMS.currentProjectileIndex == 6 || GMS.currentProjectileIndex == 7){
                if(i > 7){
                    i -= 4;
                }

                if(i < 4){
                    i = 4 + i;
                }
            }

            if(GMS.currentProjectileIndex == 8 || GMS.currentProjectileIndex == 9 || GMS.currentProjectileIndex == 10 || GMS.currentProjectileIndex == 11){
                if(i > 11){
                    i -= 4;
                }

                if(i < 8){
                    i = 4 + i;
                }
            }

            if(GMS.currentProjectileIndex == 12 || GMS.currentProjectileIndex == 13 || GMS.currentProjectileIndex == 14 || GMS.currentProjectileIndex == 15){
                if(i > 15){
                    i -= 4;
                }

                if(i < 12){
                    i = 4 + i;
                }
            }
            
            if(GMS.currentProjectileIndex == 16 || GMS.currentProjectileIndex == 17 || GMS.currentProjectileIndex == 18 || GMS.currentProjectileIndex == 19){
                if(i > 19){
                    i -= 4;
                }

                if(i < 16){
                    i = 4 + i;
                }
            }
        }


        GMS.currentProjectileIndex = i;

        UpdateUI();
    }

    public void ChangeSuperPowerIndex(int n){
        // Cycles 0 Explosion, 1 Magnet, 2 Antigravity with wrap: -1 becomes 2 and 3 becomes 0. Any
        // other sum is stored without changing GMS.superPower.
        int i = superPowerindex + n;
        
        if(i == -1){
            i = 2;
            GMS.superPower = SuperPower.Antigravity;
        }else if(i == 0){
            GMS.superPower = SuperPower.Explosion;
        }else if(i == 1){
            GMS.superPower = SuperPower.Magnet;
        }else if(i == 2){
            GMS.superPower = SuperPower.Antigravity;
        }else if(i == 3){
            i = 0;
            GMS.superPower = SuperPower.Explosion;
        }
        

        superPowerindex = i;

        UpdateUI();
    }

    /// <summary>
    /// Needs currentProjectileIndex inside projectileList. The camera target is repointed so
    /// CameraBehavior follows the new projectile.
    /// </summary>
    public void ChangeBullet(){
        GMS.projectile.gameObject.SetActive(false);
        GMS.projectile = GMS.projectileList[GMS.currentProjectileIndex].GetComponent<ProjectileBehavior>();
        GMS.projectile.gameObject.SetActive(true);
        GMS.cameraBehavior.target = GMS.projectile.transform;
        

    }

    public void UpdateBulletInformation(){
        
        if(GMS.currentProjectileIndex == 0 || GMS.currentProjectileIndex == 1 || GMS.currentProjectileIndex == 2 || GMS.currentProjectileIndex == 3 ){
            bulletText.text = "Grenade";
        }
        if(GMS.currentProjectileIndex == 4 || GMS.currentProjectileIndex == 5 || GMS.currentProjectileIndex == 6 || GMS.currentProjectileIndex == 7 ){
            bulletText.text = "Proton";
        }
        if(GMS.currentProjectileIndex == 8 || GMS.currentProjectileIndex == 9 || GMS.currentProjectileIndex == 10 || GMS.currentProjectileIndex == 11 ){
            bulletText.text = "Fireball";
        }
        if(GMS.currentProjectileIndex == 12 || GMS.currentProjectileIndex == 13 || GMS.currentProjectileIndex == 14 || GMS.currentProjectileIndex == 15 ){
            bulletText.text = "Black hole";
        }
        if(GMS.currentProjectileIndex == 16 || GMS.currentProjectileIndex == 17 || GMS.currentProjectileIndex == 18 || GMS.currentProjectileIndex == 19 ){
            bulletText.text = "Antimatter";
        }

        ChangeBullet();
    }

    public void UpdateSuperPowerInformation(){
        if(superPowerindex == 0){
            superPowerText.text = "Explosion";
            GMS.superPower = SuperPower.Explosion;
        }

        if(superPowerindex == 1){
            superPowerText.text = "Magnet";
            GMS.superPower = SuperPower.Magnet;
        }

        if(superPowerindex == 2){
            superPowerText.text = "Antigravity";
            GMS.superPower = SuperPower.Antigravity;
        }
    }

    

    public void UpdateColorInformation(){
        // The colour follows index % 4: 0 red, 1 blue, 2 green, 3 purple. The same number picks
        // the particle displayer to leave active.
        if(GMS.currentProjectileIndex == 0 || GMS.currentProjectileIndex == 4 || GMS.currentProjectileIndex == 8 || GMS.currentProjectileIndex == 12 || GMS.currentProjectileIndex == 16){
            colorImage.color = red;
            GMS.canon.ModifyColor(GMS.redMat);
            foreach(GameObject go in GMS.particleOnProjectileDisplayer){
                go.SetActive(false);
            }
            GMS.particleOnProjectileDisplayer[0].SetActive(true);
        }

        if(GMS.currentProjectileIndex == 1 || GMS.currentProjectileIndex == 5 || GMS.currentProjectileIndex == 9 || GMS.currentProjectileIndex == 13 || GMS.currentProjectileIndex == 17){
            colorImage.color = blue;
            GMS.canon.ModifyColor(GMS.blueMat);
            foreach(GameObject go in GMS.particleOnProjectileDisplayer){
                go.SetActive(false);
            }
            GMS.particleOnProjectileDisplayer[1].SetActive(true);
        }

        if(GMS.currentProjectileIndex == 2 || GMS.currentProjectileIndex == 6 || GMS.currentProjectileIndex == 10 || GMS.currentProjectileIndex == 14 || GMS.currentProjectileIndex == 18){
            colorImage.color = green;
            GMS.canon.ModifyColor(GMS.greenMat);
            foreach(GameObject go in GMS.particleOnProjectileDisplayer){
                go.SetActive(false);
            }
            GMS.particleOnProjectileDisplayer[2].SetActive(true);
        }

        if(GMS.currentProjectileIndex == 3 || GMS.currentProjectileIndex == 7 || GMS.currentProjectileIndex == 11 || GMS.currentProjectileIndex == 15 || GMS.currentProjectileIndex == 19){
            colorImage.color = purple;
            GMS.canon.ModifyColor(GMS.purpleMat);
            foreach(GameObject go in GMS.particleOnProjectileDisplayer){
                go.SetActive(false);
            }
            GMS.particleOnProjectileDisplayer[3].SetActive(true);
        }

        ChangeBullet();
    }

    public void UpdateLevelsInformation(){
        // Rounds to two decimals, e.g. 3.14159 gives 314, which becomes 3.14.
        forceText.text = (Mathf.RoundToInt(GMS.ThrowingForce * 100) / 100f).ToString();
        criticalText.text = "x" + GMS.SuperShootMultiplicator.ToString();
        // The bars fill completely at energy level 10 and at bounce resistance 20.
        energyImage.fillAmount =  GMS.energyLevel * 0.1f;
        bounceImage.fillAmount =  GMS.bounceResistance * 0.05f;
        // A stored maximum distance of exactly 1 is shown as 0.
        if(GMS.maxDistanceReached == 1){
            maxDistanceText.text = "0";
        }else{
            maxDistanceText.text = GMS.maxDistanceReached.ToString();
        }
        
        // The cast truncates, so 12.9 shows as 12.
        maxSpeedText.text = ((int)GMS.maxSpeed).ToString();
        maxKillText.text = GMS.maxKill.ToString();
    }
}

/*
 * Shows the end-of-shot quest screen. Open reads the shot distance and starts FinDeTir, which
 * animates the four quest counters in turn. For each quest that reaches its target, FinDeTir
 * starts Recompense on the game manager. Recompense grants a random stat upgrade on GMS, raises
 * that quest's target, slides the reward panel out and back while draining the counter to 0, then
 * saves. Both coroutines share the quest counters and targets, and UpdateUI redraws all four texts
 * and bars from them after each change. Close only works once the sequence has set okToQuit; it
 * then clears the round data and puts the panels back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FinDeTirMenu : MonoBehaviour {

  [Header("Game Manager Script référence")]
  public GameManagerScript GMS;

  /// <summary>
  /// Each text shows "value/target". Each bar's fill is that same ratio; both are written only by
  /// UpdateUI.
  /// </summary>
  [Header("Quest UI information")]
  public Text quest1ValueText;
  public Text quest2ValueText;
  public Text quest3ValueText;
  public Text quest4ValueText;

  public Image quest1ProgressBar;
  public Image quest2ProgressBar;
  public Image quest3ProgressBar;
  public Image quest4ProgressBar;

  // référence sur la zone de récompense
  public GameObject questRewardPanel1;
  public GameObject questRewardPanel2;
  public GameObject questRewardPanel3;
  public GameObject questRewardPanel4;

  // positionnement du panel pour l'animation
  public RectTransform panelPosition1;
  /// <summary>
  /// Recompense puts the same sprite into both images of a reward panel and the reward label into
  /// the text between them, before the panel slides toward its panelPosition.
  /// </summary>
  public Image ImageReward11;
  public Text TextReward1;
  public Image ImageReward12;

  public RectTransform panelPosition2;
  public Image ImageReward21;
  public Text TextReward2;
  public Image ImageReward22;

  public RectTransform panelPosition3;
  public Image ImageReward31;
  public Text TextReward3;
  public Image ImageReward32;

  public RectTransform panelPosition4;
  public Image ImageReward41;
  public Text TextReward4;
  public Image ImageReward42;


  /// <summary>
  /// Progress and target per quest. Going by what FinDeTir adds, quest 1 counts distance, quest 2
  /// shots, quest 3 kills and quest 4 super shots. Recompense raises a reached target and resets
  /// its value to 0.
  /// </summary>
  [Header("Quest information")]
  public int quest1Value = 0;
  public int quest1ValueToReach;

  public int quest2Value = 0;
  public int quest2ValueToReach;

  public int quest3Value = 0;
  public int quest3ValueToReach;

  public int quest4Value = 0;
  public int quest4ValueToReach;


  /// <summary>
  /// distance is taken from the projectile in Open. monsterKilled and superShot are only read here
  /// by FinDeTir, and all three are reset in Close.
  /// </summary>
  [Header("Informations this round")]
  public int distance = 0;
  public int monsterKilled = 0;
  public bool superShot = false;

  // Panel position management
  private RectTransform rt1;
  private RectTransform rt2;
  private RectTransform rt3;
  private RectTransform rt4;
  /// <summary>
  /// Starting local positions, captured once in Start. Both the return slide in Recompense and
  /// Close move the panels back to these.
  /// </summary>
  private Vector3 initialPos1;
  private Vector3 initialPos2;
  private Vector3 initialPos3;
  private Vector3 initialPos4;

  /// <summary>
  /// Caches each reward panel's RectTransform and resting spot. Start has run by the time FinDeTir
  /// resumes from its first wait, so rt1–rt4 are set before any reward or Close uses them.
  /// </summary>
  void Start () {
    rt1 = questRewardPanel1.GetComponent<RectTransform>();
    rt2 = questRewardPanel2.GetComponent<RectTransform>();
    rt3 = questRewardPanel3.GetComponent<RectTransform>();
    rt4 = questRewardPanel4.GetComponent<RectTransform>();

    initialPos1 = rt1.localPosition;
    initialPos2 = rt2.localPosition;
    initialPos3 = rt3.localPosition;
    initialPos4 = rt4.localPosition;
  }

  /// <summary>
  /// Stays false from Open until FinDeTir has counted every quest, so quit clicks during the count
  /// are ignored.
  /// </summary>
  bool okToQuit = false;
  public GameObject quitButton;

  // Ouverture du panel
  public void Open() {
    // On update l'UI
    UpdateUI();
    // The object is enabled before StartCoroutine, because Unity does not start coroutines on an
    // inactive object. UpdateUI runs first, so the panel appears showing the previous values.
    gameObject.SetActive(true);
    // The cast truncates, so a reach of 352.8 counts as 352.
    distance = (int) GMS.projectile.DistanceReached;
    StartCoroutine(FinDeTir());
    // This runs after the coroutine starts, but the sequence begins with a wait, so it cannot set
    // okToQuit before this line.
    okToQuit = false;
    quitButton.SetActive(false);
  }

  public void Close() {
    // While the count is running, Close returns early and leaves the panel open.
    if (okToQuit == false) {
      return;
    }
    distance = 0;
    monsterKilled = 0;
    superShot = false;
    gameObject.SetActive(false);
    // Panels are put back at their starting spots. Deactivating the object stops the count, but
    // not the rewards, which run on the game manager and save when done.
    rt1.localPosition = initialPos1;
    rt2.localPosition = initialPos2;
    rt3.localPosition = initialPos3;
    rt4.localPosition = initialPos4;
  }

  // update de l'UI
  public void UpdateUI() {
    quest1ValueText.text = quest1Value + "/" + quest1ValueToReach;
    quest2ValueText.text = quest2Value + "/" + quest2ValueToReach;
    quest3ValueText.text = quest3Value + "/" + quest3ValueToReach;
    quest4ValueText.text = quest4Value + "/" + quest4ValueToReach;
    // The float casts avoid integer division, which would keep the bar at 0 until the target is
    // met. For example, 250 of 1000 gives 0.25.
    quest1ProgressBar.fillAmount = (float) quest1Value / (float) quest1ValueToReach;
    quest2ProgressBar.fillAmount = (float) quest2Value / (float) quest2ValueToReach;
    quest3ProgressBar.fillAmount = (float) quest3Value / (float) quest3ValueToReach;
    quest4ProgressBar.fillAmount = (float) quest4Value / (float) quest4ValueToReach;
  }

  public IEnumerator FinDeTir() {
    yield return new WaitForSeconds (0.25f);
    yield return null;
    // The start and goal values are taken after the wait, from the distance and monsterKilled held
    // at that moment.
    float initialValue1 = quest1Value;
    float targetValue1 = quest1Value + distance;
    float initialValue3 = quest3Value;
    float targetValue3 = quest3Value + monsterKilled;
    // i steps from 0 toward 1 by 0.1, one frame per step. Lerp never reaches i = 1 inside the
    // loop, so the exact goal is set afterwards. Example: value 800, distance 500, target 1000.
    // The goal of 1300 is clamped to 1000, the counter rises from 800 in steps of about 20, and
    // then it lands on 1000, which starts the reward.
    for (float i = 0; i < 1 ; i += 0.1f) {
      if (targetValue1 >= quest1ValueToReach) {
        targetValue1 = quest1ValueToReach;
      }

      quest1Value = (int) Mathf.Lerp (initialValue1, targetValue1, i);
      UpdateUI();
      yield return null;
    }
    quest1Value = Mathf.FloorToInt (targetValue1);
    UpdateUI();

    // The reward runs as its own coroutine, so the quest sequence keeps going while the panel
    // animates. It runs on the game manager, so closing this screen does not cut it short.
    if (quest1Value >= quest1ValueToReach) {
      GMS.StartCoroutine(Recompense(1));
    }

    yield return new WaitForSeconds (0.5f);
    // Quest 2 gains exactly one per shot, unconditionally.
    quest2Value++;
    UpdateUI();
    yield return null;

    if (quest2Value >= quest2ValueToReach) {
      GMS.StartCoroutine(Recompense(2));
    }

    // Quete 3
    if(monsterKilled > 0) {
      for (float i = 0; i < 1 ; i += 0.1f) {
        if (targetValue3 >= quest3ValueToReach) {
          targetValue3 = quest3ValueToReach;
        }
        quest3Value = (int) Mathf.Lerp (initialValue3, targetValue3, i);
        UpdateUI();
        yield return null;
      }
      quest3Value = Mathf.FloorToInt (targetValue3);
      UpdateUI();
      if (quest3Value >= quest3ValueToReach) {
        GMS.StartCoroutine(Recompense(3));
      }
    }
    // Quest 4 gains one only on rounds flagged as a super shot.
    if (superShot == true) {
      yield return new WaitForSeconds (0.5f);
      quest4Value++;
      UpdateUI();
      yield return null;      

      if (quest4Value >= quest4ValueToReach) {
        GMS.StartCoroutine(Recompense(4));
      }
    }

    UpdateUI();

    okToQuit = true;
    quitButton.SetActive (true);

    // If the quit button is not used, the sequence closes the screen itself three seconds after
    // allowing it.
    yield return new WaitForSeconds (3f);
    Close();
  }

  /// <summary>
  /// Grants one random upgrade for the given quest (1 to 4), raises that quest's target, animates
  /// the reward panel out and back while resetting progress to 0, then saves. Any other index only
  /// refreshes the UI and saves.
  /// </summary>
  public IEnumerator Recompense(int index) {
    yield return null;
    // r is 0 to 99. The bands are 76–99 energy (24 values), 51–75 bounce (25 values), 26–50
    // critical (25 values) and 0–25 force (26 values).
    int r = Random.Range(0 , 100);
    // Quest 1
    if (index == 1) {
      // Energy stops at 10 and bounce resistance at 20. Past either cap, the roll gives throwing
      // force instead.
      if (r > 75) {
        // On peut augmenter le niveau d'énergie
        if (GMS.energyLevel < 10) {
          TextReward1.text = "+1 Energy";
          ImageReward11.sprite = GMS.DQMGUI.energySprite;
          ImageReward12.sprite = GMS.DQMGUI.energySprite;

          GMS.energyLevel += 1;
        }
        // Sinon on augmente la force
        else {
          TextReward1.text = "+1 Force improved";
          ImageReward11.sprite = GMS.DQMGUI.forceSprite;
          ImageReward12.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 50) {
        if(GMS.bounceResistance < 20) {
          TextReward1.text = "+1 Bounce";
          ImageReward11.sprite = GMS.DQMGUI.bounceSprite;
          ImageReward12.sprite = GMS.DQMGUI.bounceSprite;

          GMS.bounceResistance += 1;
        }
        else {
          TextReward1.text = "+1 Force";
          ImageReward11.sprite = GMS.DQMGUI.forceSprite;
          ImageReward12.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 25) {
        TextReward1.text = "+1 Critical";
        ImageReward11.sprite = GMS.DQMGUI.criticalSprite;
        ImageReward12.sprite = GMS.DQMGUI.criticalSprite;

        GMS.superShootMultiplicator += 1;
      }
      else {
        TextReward1.text = "+1 Force";
        ImageReward11.sprite = GMS.DQMGUI.forceSprite;
        ImageReward12.sprite = GMS.DQMGUI.forceSprite;

        GMS.throwingForce += 1;
      }
    }

    // Quest 3
    if (index == 3) {
      // Quest 1's roll is redrawn here. The bands and caps are the same as for quest 1, and quests
      // 2 and 4 do likewise.
      r = Random.Range(0 , 100);
      if (r > 75) {
        // On peut augmenter le niveau d'énergie
        if (GMS.energyLevel < 10) {
          TextReward3.text = "+1 Energy";
          ImageReward31.sprite = GMS.DQMGUI.energySprite;
          ImageReward32.sprite = GMS.DQMGUI.energySprite;

          GMS.energyLevel += 1;
        }
        // Sinon on augmente la force
        else {
          TextReward3.text = "+1 Force improved";
          ImageReward31.sprite = GMS.DQMGUI.forceSprite;
          ImageReward32.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 50) {
        if(GMS.bounceResistance < 20) {
          TextReward3.text = "+1 Bounce";
          ImageReward31.sprite = GMS.DQMGUI.bounceSprite;
          ImageReward32.sprite = GMS.DQMGUI.bounceSprite;

          GMS.bounceResistance += 1;
        }
        else {
          TextReward3.text = "+1 Force";
          ImageReward31.sprite = GMS.DQMGUI.forceSprite;
          ImageReward32.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 25) {
        TextReward3.text = "+1 Critical";
        ImageReward31.sprite = GMS.DQMGUI.criticalSprite;
        ImageReward32.sprite = GMS.DQMGUI.criticalSprite;

        GMS.superShootMultiplicator += 1;
      }
      else {
        TextReward3.text = "+1 Force";
        ImageReward31.sprite = GMS.DQMGUI.forceSprite;
        ImageReward32.sprite = GMS.DQMGUI.forceSprite;

        GMS.throwingForce += 1;
      }
    }

    // Quest 2
    if (index == 2) {
      r = Random.Range(0 , 100);
      if (r > 75) {
        // On peut augmenter le niveau d'énergie
        if (GMS.energyLevel < 10) {
          TextReward2.text = "+1 Energy";
          ImageReward21.sprite = GMS.DQMGUI.energySprite;
          ImageReward22.sprite = GMS.DQMGUI.energySprite;

          GMS.energyLevel += 1;
        }
        // Sinon on augmente la force
        else {
          TextReward2.text = "+1 Force improved";
          ImageReward21.sprite = GMS.DQMGUI.forceSprite;
          ImageReward22.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 50) {
        if(GMS.bounceResistance < 20) {
          TextReward2.text = "+1 Bounce";
          ImageReward21.sprite = GMS.DQMGUI.bounceSprite;
          ImageReward22.sprite = GMS.DQMGUI.bounceSprite;

          GMS.bounceResistance += 1;
        }
        else {
          TextReward2.text = "+1 Force";
          ImageReward21.sprite = GMS.DQMGUI.forceSprite;
          ImageReward22.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 25) {
        TextReward2.text = "+1 Critical";
        ImageReward21.sprite = GMS.DQMGUI.criticalSprite;
        ImageReward22.sprite = GMS.DQMGUI.criticalSprite;

        GMS.superShootMultiplicator += 1;
      }
      else {
        TextReward2.text = "+1 Force";
        ImageReward21.sprite = GMS.DQMGUI.forceSprite;
        ImageReward22.sprite = GMS.DQMGUI.forceSprite;

        GMS.throwingForce += 1;
      }
    }

    // Quest 4
    if (index == 4) {
      r = Random.Range(0 , 100);
      if (r > 75) {
        // On peut augmenter le niveau d'énergie
        if (GMS.energyLevel < 10) {
          TextReward4.text = "+1 Energy";
          ImageReward41.sprite = GMS.DQMGUI.energySprite;
          ImageReward42.sprite = GMS.DQMGUI.energySprite;

          GMS.energyLevel += 1;
        }
        // Sinon on augmente la force
        else {
          TextReward4.text = "+1 Force improved";
          ImageReward41.sprite = GMS.DQMGUI.forceSprite;
          ImageReward42.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 50) {
        if(GMS.bounceResistance < 20) {
          TextReward4.text = "+1 Bounce";
          ImageReward41.sprite = GMS.DQMGUI.bounceSprite;
          ImageReward42.sprite = GMS.DQMGUI.bounceSprite;

          GMS.bounceResistance += 1;
        }
        else {
          TextReward4.text = "+1 Force";
          ImageReward41.sprite = GMS.DQMGUI.forceSprite;
          ImageReward42.sprite = GMS.DQMGUI.forceSprite;

          GMS.throwingForce += 1;
        }
      }
      else if (r > 25) {
        TextReward4.text = "+1 Critical";
        ImageReward41.sprite = GMS.DQMGUI.criticalSprite;
        ImageReward42.sprite = GMS.DQMGUI.criticalSprite;

        GMS.superShootMultiplicator += 1;
      }
      else {
        TextReward4.text = "+1 Force";
        ImageReward41.sprite = GMS.DQMGUI.forceSprite;
        ImageReward42.sprite = GMS.DQMGUI.forceSprite;

        GMS.throwingForce += 1;
      }
    }

    // On a toutes les recompenses, on peut lancer les animations

    // Animation 1
    if (index == 1) {
      // int Random.Range excludes its upper bound, so the target grows by 1 to 9 hundreds: 100 to
      // 900 in steps of 100.
      quest1ValueToReach += Random.Range(1, 10) * 100;
      // Each step lerps from the current position and value rather than the starting ones, so the
      // slide and the drain slow down as they close in. At 0.01 per step, this takes about 100
      // frames.
      for (float i = 0; i < 1; i += 0.01f ) {
        rt1.localPosition = Vector3.Lerp(rt1.localPosition, panelPosition1.localPosition, i);
        // (int) truncation drops the counter faster as i rises. For example, 1000 at i = 0.01
        // becomes 990.
        quest1Value = (int) Mathf.Lerp(quest1Value, 0 , i);
        UpdateUI();
        yield return null;
      }
      // The loop can stop short of zero, so the counter is set to exactly 0 here.
      quest1Value = 0;
      UpdateUI();
      // The panel stays at its shown spot for half a second before sliding back.
      yield return new WaitForSeconds(0.5f);
      // On ramene le panel a sa position initiale
      for (float i = 0; i < 1; i += 0.01f ) {
        rt1.localPosition = Vector3.Lerp(rt1.localPosition, initialPos1, i);
        yield return null;
      }
    }

    // Quete 2
    if (index == 2) {
      // int Random.Range(1, 2) always returns 1, so quest 2's target always grows by 2.
      quest2ValueToReach += Random.Range(1, 2) * 2;
      for (float i = 0; i < 1; i += 0.01f ) {
        rt2.localPosition = Vector3.Lerp(rt2.localPosition, panelPosition2.localPosition, i);
        quest2Value = (int) Mathf.Lerp(quest2Value, 0 , i);
        UpdateUI();
        yield return null;
      }
      quest2Value = 0;
      UpdateUI();
      yield return new WaitForSeconds(0.5f);
      // On ramene le panel a sa position initiale
      for (float i = 0; i < 1; i += 0.01f ) {
        rt2.localPosition = Vector3.Lerp(rt2.localPosition, initialPos2, i);
        yield return null;
      }
    }

    // Quete 3
    if (index == 3) {
      // Quest 3's target grows by 2 or 4.
      quest3ValueToReach += Random.Range(1, 3) * 2;
      for (float i = 0; i < 1; i += 0.01f ) {
        rt3.localPosition = Vector3.Lerp(rt3.localPosition, panelPosition3.localPosition, i);
        quest3Value = (int) Mathf.Lerp(quest3Value, 0 , i);
        UpdateUI();
        yield return null;
      }
      quest3Value = 0;
      UpdateUI();
      yield return new WaitForSeconds(0.5f);
      // On ramene le panel a sa position initiale
      for (float i = 0; i < 1; i += 0.01f ) {
        rt3.localPosition = Vector3.Lerp(rt3.localPosition, initialPos3, i);
        yield return null;
      }
    }


    // Quest 4
    if (index == 4) {
      // Quest 4's target always grows by 1.
      quest4ValueToReach += Random.Range(1, 2);
      for (float i = 0; i < 1; i += 0.01f ) {
        rt4.localPosition = Vector3.Lerp(rt4.localPosition, panelPosition4.localPosition, i);
        quest4Value = (int) Mathf.Lerp(quest4Value, 0 , i);
        UpdateUI();
        yield return null;
      }
      quest4Value = 0;
      UpdateUI();
      yield return new WaitForSeconds(0.5f);
      // On ramene le panel a sa position initiale
      for (float i = 0; i < 1; i += 0.01f ) {
        rt4.localPosition = Vector3.Lerp(rt4.localPosition, initialPos4, i);
        yield return null;
      }
    }

    UpdateUI();
    // Every reward saves on its own after its animation. When several quests complete in one
    // round, their rewards run side by side and each one saves separately.
    GMS.SaveGame();

  }
}

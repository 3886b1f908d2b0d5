/*
 * Shows and hides the PvE combo counter and bonus-damage panels in response to static EventSystem
 * events. Start subscribes three handlers and hides both panels. A stack event reveals its panel,
 * updates the label and replays its animator. A break event hides both panels, and OnDestroy
 * removes the same handlers so a destroyed component is no longer called.
 */
using Core;
using UnityEngine;

public class PVEComboUI: MonoBehaviour
{
    public GameObject combo;
    public GameObject bonus;
    public Animator comboText;
    public Animator bonusText;
    public UILabel comboTime;
    public UILabel bonusDamage;

    void ComboBreak()
    {
        combo.SetActive(false);
        bonus.SetActive(false);
    }

    void ComboStack(int combo)
    {
        if (!this.combo.activeSelf)
            this.combo.SetActive(true);
        comboTime.text = "x" + combo;
        comboText.Play("S");
        comboText.Play("T");
    }

    void DamageStack(int bonus)
    {
        if (!this.bonus.activeSelf)
            this.bonus.SetActive(true);
        // Replaces the label's final character with the bonus value, e.g. "+2" with bonus 5
        // becomes "+5"; the label must hold at least one character or Substring throws.
        bonusDamage.text = bonusDamage.text.Substring(0, bonusDamage.text.Length - 1) + bonus;
        bonusText.Play("S");
        bonusText.Play("T");
    }

    void OnDestroy()
    {
        EventSystem.ComboStackEvent -= ComboStack;
        EventSystem.ComboBreakEvent -= ComboBreak;
        EventSystem.BonusStackEvent -= DamageStack;
    }

    // Use this for initialization
    void Start()
    {
        EventSystem.ComboStackEvent += ComboStack;
        EventSystem.ComboBreakEvent += ComboBreak;
        EventSystem.BonusStackEvent += DamageStack;

        combo.SetActive(false);
        bonus.SetActive(false);
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
}

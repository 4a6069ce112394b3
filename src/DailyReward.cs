/*
 * Grants one gold coin per day through a button. Start loads the last claimed day from PlayerPrefs
 * and enables the button when it differs from today. GetRewardDay then credits the shared
 * Inventario and saves the day and the balance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class DailyReward : MonoBehaviour
{

    public Inventario inventoryAcess;

    public int yesterDay, currentDay;

    [Header("Presente Diario")]
    public string canGetReward;

   
    public Button rewardButton;


    void Start()
    {
       
        isPlayerPrefs("Get");
        SetRewardDay();

    }

    void Update()
    {
        // Pressing Space erases every PlayerPrefs key, including the saved day, so the reward
        // becomes claimable again.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    void isPlayerPrefs(string Arg)
    {
        if(Arg == "Set")
        {
            PlayerPrefs.SetInt("yesterDay", yesterDay);
            PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);
        }else

        if (Arg == "Get")
        {
            // A missing key reads as 0, which matches no day of the month, so a first launch
            // offers the reward.
            yesterDay = PlayerPrefs.GetInt("yesterDay");
        }
    }

    void SetRewardDay()
    {
        // Only the day of the month is compared, so the 5th of one month matches the 5th of the
        // next.
        currentDay = DateTime.Now.Day;

        if (yesterDay != currentDay)
        {
            // The new day is kept only in memory until a claim saves it.
            yesterDay = currentDay;
            rewardButton.interactable = true;
           canGetReward = "Yes";
        }
    }

    public void GetRewardDay()
    {
        // Adds one gold once a day, then saves both the day and the gold balance.
        if (canGetReward != "Yes") return;
        canGetReward = "No";
        rewardButton.interactable = false;
        inventoryAcess.dinheiro_OURO += 1;
        isPlayerPrefs("Set");
    }


}

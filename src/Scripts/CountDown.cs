/*
 * Counts down from 150 seconds in a UI text as minutes:seconds, rescheduling itself every second,
 * and loads the GameOver scene once the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class CountDown : MonoBehaviour
{
    public Text countDownTxt;
    int countDownStartValue = 150;
    // Start is called before the first frame update
    void Start()
    {
        CountDownTimer();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void CountDownTimer() 
    {
        
        if (countDownStartValue > 0) { 
          TimeSpan tSpan = TimeSpan.FromSeconds(countDownStartValue);
          // Seconds are not zero-padded, so 65 shows "Time: 1:5".
          countDownTxt.text = "Time: "+ tSpan.Minutes+ ":" + tSpan.Seconds;
          countDownStartValue--;
          // Each call schedules the next one, so calling it once from Start keeps the chain
          // running.
          Invoke("CountDownTimer", 1.0f);
        }
        else
        {
            SceneManager.LoadScene("GameOver");
        }
      
    }
   
}

/*
 * Counts elapsed seconds in a coroutine that writes the running total to every TextTime label once
 * per frame. GetCurrentTime turns that total into time left out of 30, floored at 0; for example,
 * 12.5 seconds elapsed gives 17.5. StartGame restarts the coroutine without zeroing the count,
 * only Reset zeroes it, and StopTime pauses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : GameManagerBase<TimeManager>
{
    float currentTime = 0;
    const float RESTTIME = 30;
    Coroutine timeCoroutine;
    public Text[] TextTime;

    public override void StartGame()
    {
        if(timeCoroutine != null)
        {
            StopCoroutine(timeCoroutine);
        }
        timeCoroutine = StartCoroutine(TimeCountStart());
    }

    public override void Reset()
    {
        if (timeCoroutine != null)
        {
            StopCoroutine(timeCoroutine);
        }
        timeCoroutine = null;
        currentTime = 0;
    }

    public void StopTime()
    {
        if (timeCoroutine != null)
        {
            StopCoroutine(timeCoroutine);
        }
    }

    public float GetCurrentTime()
    {
        return Mathf.Max(0, RESTTIME - currentTime);
    }

    IEnumerator TimeCountStart()
    {
        while(true)
        {
            currentTime += Time.deltaTime;
            for (int i = 0; i < TextTime.Length; i++)
            {
                TextTime[i].text = string.Empty + currentTime;
            }
            yield return new WaitForEndOfFrame();
        }
    }

}

// Stand-in for the Google Analytics plugin's GoogleAnalyticsV3. The analytics service is not
// reached: DispatchHits prints the screen views logged since the last dispatch.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    private List<string> hits = new List<string>();

    public void StartSession()
    {
    }

    public void LogScreen(string title)
    {
        hits.Add(title);
    }

    public void DispatchHits()
    {
        foreach (string hit in hits)
        {
            Console.WriteLine("analytics: screen view " + hit);
        }
        hits.Clear();
    }
}

/*
 * Zucks banner that survives scene loads, shows nothing on Start and is hidden when destroyed.
 */
using UnityEngine;
using AdNetwork;

public class ZucksAdStartShowRelativeBanner : ZucksAdNetworkBanner
{
    void Awake()
    {
        //DontDestroy
        DontDestroyOnLoad(this);

    }

    void Start()
    {
    }

    void OnDestroy()
    {

        base.Hide();
    }
}

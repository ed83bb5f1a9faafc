using UnityEngine;
using ChartboostSDK;

public class brasania_Chartboost : MonoBehaviour
{
    private static brasania_Chartboost m_instance;

    public static brasania_Chartboost Instance
    {
        get
        {
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    public void ShowInterstitial()
    {
        Chartboost.showInterstitial("Default");
    }
}

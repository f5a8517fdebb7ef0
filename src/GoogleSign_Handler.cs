using UnityEngine;

/// <summary>
/// Kept across scenes: opens the platform leaderboard.
/// </summary>
public class GoogleSign_Handler : MonoBehaviour
{
    public static GoogleSign_Handler gPlayServices;

    void Awake()
    {
        if (gPlayServices == null)
        {
            gPlayServices = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void showLeaderBoardUI()
    {
        Social.ShowLeaderboardUI();
    }
}

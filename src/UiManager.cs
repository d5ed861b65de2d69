using UnityEngine;

public class UiManager : MonoBehaviour
{
    public static UiManager Instance;
    public int Score;

    void Awake()
    {
        Instance = this;
        // The bosses save Score back on a win, and a new game resets it to 0.
        Score = PlayerPrefs.GetInt("score", 0);
    }
}

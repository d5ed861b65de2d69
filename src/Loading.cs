/*
 * Loads the scene named by the static NameScene in the background at low priority and shows the
 * load progress on this object's Slider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    /// <summary>
    /// Static, so other code can set the target scene before this component starts.
    /// </summary>
    public static string NameScene="GameScene";
    private static AsyncOperation load;
    void Start()
    {
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        StartCoroutine(Scene());

    }
    public IEnumerator Scene()
    {
        load = SceneManager.LoadSceneAsync(NameScene);
        while (!load.isDone)
        {
            GetComponent<Slider>().value = load.progress;
            // Polls once per fixed time step until the load finishes.
            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }
    }
}

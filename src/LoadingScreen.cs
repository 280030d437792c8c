/*
 * Fades to black, destroys the listed objects, fades back in, and then loads a scene
 * asynchronously with a percentage label and a radial fill. Awake hides the loading panel and
 * camera. Start launches FadeOut, which switches the camera on and then starts Load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
    public string sceneName;

    public Text txt;
    public Image circleBar;
    [HideInInspector]
    public float loadProgress;
    public Image blk;
    public GameObject[] destroyables;
    public GameObject cam;
    public GameObject LoadPanel;
    private int l;

    private void Awake()
    {
        LoadPanel.SetActive(false);
        cam.SetActive(false);
    }

    private void Start()
    {
        StartCoroutine(FadeOut());
        // Read after FadeOut starts, but Load only runs a second later, so l is set before it is
        // used.
        l = PlayerPrefs.GetInt("Language");
    }

    private IEnumerator FadeOut()
    {
        blk.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(1f);
        foreach (GameObject destroyable in destroyables)
        {
            Destroy(destroyable);
        }
        cam.SetActive(true);
        blk.CrossFadeAlpha(0f, 1f, false);
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        LoadPanel.SetActive(true);

        if (l == 1 || l == 0)
        {
            txt.text = "Loading : " + loadProgress.ToString() + "%";
        }
        else
        {
            txt.text = "Loading : " + loadProgress.ToString() + "%";
        }

        circleBar.fillAmount = loadProgress;
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);

        // Updates once per frame until the new scene finishes loading.
        while (!async.isDone)
        {
            // The percentage is truncated to a whole number, so 0.456 shows as 45, while
            // fillAmount takes the raw 0–1 value.
            loadProgress = (int)(async.progress * 100f);
            if (l == 1)
            {
                txt.text = "Loading : " + loadProgress.ToString() + "%";
            }
            else
            {
                txt.text = "Loading : " + loadProgress.ToString() + "%";
            }

            circleBar.fillAmount = async.progress;
            yield return null;
        }
    }
}

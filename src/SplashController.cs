/*
 * Splash controller whose Init starts a coroutine that waits two seconds of scaled time and then
 * asks GameManager to switch to the Menu scene.
 */
using UnityEngine;
using System.Collections;

public class SplashController : BaseController{
    public static BaseController Instance;

    void Awake()
    {
        Instance = this;
    }

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(2);

        GameManager.Instance.LayoutTransition(GameManager.Scenes.Menu);
    }

    public override void Init()
    {
        StartCoroutine(NextScene());
    }
}

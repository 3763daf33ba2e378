/*
 * On each Init, shows a fullscreen ad unless ads are disabled. Music and the confetti and bubble
 * pools start only on the first visit, after which firststart is cleared.
 */
using UnityEngine;

public class MenuController : BaseController {
    public static MenuController Instance;

    public AudioClip clip;
    public AudioSource clipsource;

    void Awake()
    {
        Instance = this;
    }
    public override void Init()
    {
 
        if (main.Instance.firststart)
        {
            AudioController.PlayMusic(clipsource, clip, true);
            congratulations.Instance.CreateConfettiesAndBubbles();
        }

        main.Instance.firststart = false;

        ManagerGoogle.Instance.ShowFullscreenBanner();
    }
}

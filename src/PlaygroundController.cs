/*
 * Playground scene controller that calls main.Instance.Init on entry and
 * main.Instance.DestroyObjects on Release. Its per-frame Process does nothing.
 */
using UnityEngine;

public class PlaygroundController : BaseController
{
    public static PlaygroundController Instance;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        main.Instance.Init();
    }

    public override void Release()
    {
        main.Instance.DestroyObjects();
    }

    public override void Process()
    {

    }
}

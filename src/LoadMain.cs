/*
 * Plays a full-screen intro movie and starts loading the "main" scene in the background. The load
 * starts either one second after the movie call returns or as soon as a touch begins. On touch,
 * the movie coroutine is stopped by name and the component is disabled, so Update does not run
 * again.
 */
using UnityEngine;
using System.Collections;

public class LoadMain : MonoBehaviour
{
    private AsyncOperation async;
    void Start()
    {
        // The coroutine is started by name so that StopCoroutine("playMov") in Update can stop it.
        // A stop by name does not affect coroutines started from an IEnumerator.
        StartCoroutine("playMov");
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            // The first new touch loads "main" and ends the movie's own load and any further touch.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                async = Application.LoadLevelAsync("main");
                StopCoroutine("playMov");
                enabled = false;
            }
        }

    }
    IEnumerator playMov()
    {
        Handheld.PlayFullScreenMovie("Comp1.mov", Color.white, FullScreenMovieControlMode.CancelOnInput);
        yield return new WaitForSeconds(1);
        async = Application.LoadLevelAsync("main");
    }

    IEnumerator StartLoading()
    {

        yield return new WaitForSeconds(4);//当movie播放时会降低系统效能 所以关闭加载

        int displayProgress = 0;
        int toProgress = 0;

        AsyncOperation op = Application.LoadLevelAsync("main");

        // While activation is held off, progress stops at 0.9, so the outer loop ends there and
        // the count then runs on to 100 before the scene is let in. For example, progress 0.45
        // sets a target of 45, which displayProgress reaches one step per frame.
        op.allowSceneActivation = false;

        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);

            while (displayProgress < toProgress)
            {

                ++displayProgress;
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {

            ++displayProgress;
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;
    }
}

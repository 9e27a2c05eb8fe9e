/*
 * Moves the boss camera into its fixed viewing pose when the scene starts. After a 4.8 second
 * wait, iTween eases local position and rotation together over 1.8 seconds, then the transform is
 * snapped to the exact target values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossCamera : MonoBehaviour
{
    /// <summary>
    /// Both tweens share this delay and the time below, so position and rotation start and finish
    /// together.
    /// </summary>
    private float fStartCameraDelay = 4.8f;
    private float fStartCameraTime = 1.8f;

    void Start()
    {
        BossCameraStart();
    }

    public void BossCameraStart()
    {
        iTween.MoveTo(
      gameObject, iTween.Hash(

        "x", -0.25,
        "y", 16.76071,
        "z", -16.52609,
        "easeType", "easeOutExpo",
        "loopType", "once",
        "time",  fStartCameraTime,
        "delay", fStartCameraDelay,
        "Islocal", true,
        "oncomplete", "CameraNomalPos",
        "oncompletetarget", gameObject
        )
);

        iTween.RotateTo(
      gameObject, iTween.Hash(

        "x", 44.78223,
        "y", 0,
        "z", 0,
        "easeType", "easeOutExpo",
        "loopType", "once",
        "time", fStartCameraTime,
        "delay", fStartCameraDelay,
        "Islocal", true,
        "oncomplete", "CameraNomalPos",
        "oncompletetarget", gameObject
        )
);
    }

    /// <summary>
    /// Runs as the completion callback of each tween, so it fires twice; writing the same constants
    /// again is harmless and removes any easing leftover.
    /// </summary>
    void CameraNomalPos()
    {
        transform.localPosition = new Vector3(-0.25f, 16.76071f, -16.52609f);
        transform.localEulerAngles = new Vector3(44.78223f, 0, 0);
    }

    IEnumerator FovMove()
    {
        yield return new WaitForSeconds(fStartCameraDelay);

        while (camera.fieldOfView > 10)
        {
            camera.fieldOfView -= 20.7f * Time.deltaTime;
            yield return null;
        }

        camera.fieldOfView = 10;
    }
}

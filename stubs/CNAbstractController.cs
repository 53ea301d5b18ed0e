// Stand-in for the on-screen joystick of a third-party controls package: the events and axes that
// the game's scripts use. The host moves it with a finger and lifts it; while the finger is down it
// reports the move every frame, and a hidden (disabled) joystick takes no finger.
using System;
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
    public event Action<Vector3, CNAbstractController> ControllerMovedEvent;
    public event Action<CNAbstractController> FingerLiftedEvent;
    private bool isFingerDown;
    private float horizontal;
    private float vertical;

    public float GetAxis(string axisName)
    {
        return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
    }

    public void moveFinger(float horizontal, float vertical)
    {
        if (!enabled)
            return;
        isFingerDown = true;
        this.horizontal = horizontal;
        this.vertical = vertical;
    }

    public void liftFinger()
    {
        if (!isFingerDown)
            return;
        isFingerDown = false;
        horizontal = 0;
        vertical = 0;
        if (FingerLiftedEvent != null)
            FingerLiftedEvent(this);
    }

    void Update()
    {
        if (isFingerDown && ControllerMovedEvent != null)
            ControllerMovedEvent(new Vector3(horizontal, vertical, 0), this);
    }
}

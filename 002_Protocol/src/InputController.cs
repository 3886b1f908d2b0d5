/*
 * Holds the player's driving input as a singleton created on first use. Other code sets the flag
 * and steering properties, and reads them back. GetDirection turns device tilt into a steering
 * value when analog steering is on. InputUpdate, called each frame, counts shakes while CheckShake
 * is on.
 */
using UnityEngine;
using System;

public class InputController
{
    public const int            DEFAULT_CONTROLLER = 1;

    public static InputController instance_;

    private float               left_ = 0.0f;
    private float               right_ = 0.0f;
    private bool                drift_ = false;
    private bool                break_ = false;
    private bool                itemSlot_ = false;
    private bool                acc_ = true;
    /// <summary>
    /// Analog steering starts on only if the preference stored under the character id plus
    /// "GRAVITY" is 1; this is read when the singleton is first created.
    /// </summary>
    private bool                analogSteer_ = PlayerPrefs.GetInt(KartOptions.Instance.CharID + "GRAVITY",0) == 1;

    private InputControllerType type_;

    protected float            direction_;

    public float                 deadZone_ = 0.1f;
    public float                 steerMultiplier_ = 2.86f;
    public bool                  automaticAccel_ = false;

    private Vector3             targetAcceleration_ = new Vector3(0.1f, 0.1f, 0.1f);
    private int                 shakeCount_ = 0;

    private bool isCheckShake_ = false;

  

    public float GetDirection()
    {
        if (analogSteer_)
        {
            float axis = Input.acceleration.x;
            if (axis > deadZone_)
            {
                // Tilt is inverted, scaled and clamped to -1..1. With the default settings, x =
                // 0.2 gives -0.572, x = 0.5 gives -1.43, which is clamped to -1, and any value
                // within ±0.1 gives 0.
                return Math.Max(-1, -1 * steerMultiplier_ * axis);
            }
            else if (axis < -deadZone_)
            {
                return Math.Min(1, -1 * steerMultiplier_ * axis);
            }
        }
        return 0;
    }

    public int GetShakeCount()
    {
        return shakeCount_;
    }

    public void InputUpdate()
    {
        UpdateShaking();
    }

    public void ResetShaking()
    {
        shakeCount_ = 0;
        isCheckShake_ = false;
    }

    protected void UpdateShaking()
    {
        if (isCheckShake_)
        {
            Vector3 rawAcceleration = Input.acceleration;
            for (int i = 0; i < 3; ++i)
            {
                // A shake counts on an axis when the acceleration goes past the target's size in
                // the target's direction. The target then flips sign, so the next count needs a
                // swing the other way: x at 0.3 counts and sets the target to -0.1, and x at -0.2
                // then counts again. Each axis can add at most one count per frame.
                if (Mathf.Abs(targetAcceleration_[i]) < Mathf.Abs(rawAcceleration[i]) &&
                    targetAcceleration_[i] * rawAcceleration[i] > 0.0f)
                {
                    ++ shakeCount_;
                    targetAcceleration_[i] *= -1.0f;
                }
            }
        }
    }

    public bool Accel
    {
        get { return acc_; }
        set { acc_ = value; }
    }

    public bool AnalogSteer
    {
        get { return analogSteer_; }
        set { analogSteer_ = value; }
    }

    public bool Break
    {
        get { return break_; }
        set { break_ = value; }
    }

    public bool CheckShake
    {
        get { return isCheckShake_; }
        set 
        { 
            isCheckShake_ = value;
            if (isCheckShake_ == true)
            {
                // Turning checking on restores the starting targets and sets the count to zero.
                // ResetShaking also sets the count to zero but leaves the targets as they were.
                targetAcceleration_ = new Vector3(0.1f, 0.1f, 0.1f);
                shakeCount_ = 0;
            }
        }
    }

    public bool Drift
    {
        get { return drift_; }
        set { drift_ = value; }
    }

    public static InputController Instance
    {
        get
        {
            if (null == InputController.instance_)
            {
                InputController.instance_ = new InputController();
            }

            return InputController.instance_;
        }
    }

    public bool ItemSlot
    {
        get { return itemSlot_; }
        set { itemSlot_ = value; }
    }

    public float Left
    {
        get { return left_; }
        set { left_ = value; }
    }

    public float Right
    {
        get { return right_; }
        set { right_ = value; }
    }

    public InputControllerType Type
    {
        get { return type_; }
        set { type_ = value; }
    }
}

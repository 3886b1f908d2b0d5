/*
 * Checks small time-driven components by advancing engine time with Engine.Run and reading their
 * effect in between: a delayed call, a delayed hide, a steady rotation and a curve-driven move
 * that goes out and back. Each check brackets its deadline, with one assert just before it and one
 * just after.
 */
using UnityEngine;
using Xunit;

/// <summary>First-commit behaviours that run on the engine alone, over frames.</summary>
public class EngineBehaviourTests
{
    public EngineBehaviourTests() { GameRun.Stop(); }

    [Fact]
    public void BackgroundWorkerRunsTheMethodAfterTheDelay()
    {
        var worker = new GameObject("worker").AddComponent<BackgroundWorker>();
        Assert.Same(worker, BackgroundWorker.Instance);
        int runs = 0;
        // 0.4 s is short of the 0.5 s delay and 0.6 s is past it, so the count must go from 0 to
        // exactly 1.
        worker.Play(0.5f, () => runs++);
        Engine.Run(0.4f);
        Assert.Equal(0, runs);
        Engine.Run(0.2f);
        Assert.Equal(1, runs);
    }

    [Fact]
    public void DelayHideHidesTheObjectOnceTheDelayHasPassed()
    {
        var go = new GameObject("tip");
        go.AddComponent<DelayHide>().HideAfterSeconds(1f);
        Engine.Run(0.9f);
        Assert.True(go.activeSelf);
        Engine.Run(0.2f);
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void RotateAnimationTurnsAboutItsAxisAtItsSpeed()
    {
        var spin = new GameObject("wheel").AddComponent<RotateAnimation>();
        spin.type = RotateAnimation.RotateType.y;
        spin.Speed = 90f;
        Engine.Run(1f);
        float y = spin.transform.localEulerAngles.y;
        // 90 degrees per second for 1 s gives about 90; the band from 84 to 96 leaves room for
        // frame steps.
        Assert.InRange(y, 84f, 96f);
        Assert.Equal(0f, spin.transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void LocationAnimationGoesOutAndBackAlongItsCurve()
    {
        var go = new GameObject("arrow");
        var move = go.AddComponent<LocationAnimation>();
        move.endPosition = new Vector3(10f, 0f, 0f);
        move.curve = new AnimationCurve();
        move.curve.AddKey(new Keyframe(0f, 0f, 1f, 1f));
        move.curve.AddKey(new Keyframe(1f, 1f, 1f, 1f));
        move.tranformTime = 2f;
        // Halfway through the 2 s transform time x must be near the end position 10, and after the
        // full 2 s back near 0.
        Engine.Run(1f);
        Assert.InRange(go.transform.localPosition.x, 8.5f, 10f);
        Engine.Run(1f);
        Assert.InRange(go.transform.localPosition.x, 0f, 1.5f);
    }
}

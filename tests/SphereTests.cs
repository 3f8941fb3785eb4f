/*
 * Drives the player's sphere through its stages, read from Sphere.Stage: ButtonA throws the ball
 * and records its flight, a second press stops it into a path mesh and effect, and ButtonB flies
 * the player along that path. Other tests call Sphere's methods directly or send collision
 * messages to the ball.
 */
using UnityEngine;
using Xunit;

public class SphereTests : GameTest
{
    static Sphere Sphere => Get<Sphere>("Player");
    static Transform Player => GameObject.Find("Player").transform;
    static Transform PathEffect => GameObject.Find("PathEffect").transform;

    /// <summary>A throw, stopped after 0.6 s, with the shrink done.</summary>
    static void Throw() => Do("touch ButtonA", "wait 0.6", "touch ButtonA", "wait 0.3");

    [Fact]
    public void ThrowFliesFromCastPointIsRecordedAndStopsIntoAPathRelativeToItsStart()
    {
        Start("Level1");
        Player.position = new Vector3(5, 0, 0);
        // Euler(0, 90, 0) turns forward (0,0,1) to (1,0,0), so the ball leaves along +x at 15.
        Player.localRotation = Quaternion.Euler(0, 90, 0);
        Rigidbody ball = Get<Rigidbody>("Ball");
        Do("touch ButtonA");
        Assert.False(ball.isKinematic);
        Near(new Vector3(15, 0, 0), ball.velocity);
        Near(new Vector3(6.1f, 1.4f, 0), ball.position);
        Do("wait 0.6", "touch ButtonA", "wait 0.1");
        // 0.1 s into the stop the ball is shrinking, below the 0.3 scale it has when parked.
        Assert.InRange(ball.transform.localScale.x, 0.01f, 0.29f);
        Do("wait 0.2");
        Assert.Equal((new Vector3(2000, 0, 0), true, 0.3f), (ball.position, ball.isKinematic, ball.transform.localScale.x));
        Assert.Equal(Sphere.StageList.MoveWithArray, Sphere.Stage);
        Vector3[] path = Sphere.PathEffectMesh.vertices;
        Assert.True(path.Length > 10);
        Near(new Vector3(0, 0, path[0].z), path[0]);
        // The vertices start at x and y 0 and step 0.6 along z though the throw went along +x, so
        // the path is kept relative to its start and facing.
        Near(new Vector3(0, 0, path[0].z + 0.6f * (path.Length - 1)), path[path.Length - 1]);
        Assert.True(Get<ParticleSystem>("PathEffect").isPlaying);
    }

    [Fact]
    public void FlightFollowsThePathFromWhereThePlayerStandsAndEndsWithAPush()
    {
        Start("Level1");
        Throw();
        Player.position = new Vector3(3, 0, 0);
        Vector3 effect = PathEffect.position;
        Do("touch ButtonB");
        Assert.Equal(70, Get<Camera>("PlayerCamera").fieldOfView);
        Assert.Contains("SphereWind", AudioController.Playing);
        Assert.False(Get<vp_FPController>("Player").isMove);
        Do("wait 0.2");
        // 0.2 s in, the player is 1 up and past z 2 from x 3, where it was moved, while the path
        // effect stays put.
        Near(new Vector3(3, 1, Player.position.z), Player.position);
        Assert.True(Player.position.z > 2);
        Assert.Equal(effect, PathEffect.position);
        Do("wait 0.6");
        Assert.Equal(Sphere.StageList.MoveWithArray, Sphere.Stage);
        Assert.DoesNotContain("SphereWind", AudioController.Playing);
        Assert.True(Get<vp_FPController>("Player").isMove);
        float end = Player.position.z;
        Do("wait 0.5");
        Assert.True(Player.position.z > end + 0.1f);
    }

    [Fact]
    public void OtherScriptsStopTheFlightWithNoPushStopTheThrowAndMoveThePathEffect()
    {
        Start("Level1");
        Sphere.UpdatePathEffectPosition(new Vector3(0, 1, 0));
        // For the point (0,1,0) the effect stands 1.5 across and 1 higher.
        Assert.Equal(new Vector3(1.5f, 2, 0), PathEffect.localPosition);
        Do("touch ButtonA", "wait 0.6");
        Sphere.StopSphere();
        Do("wait 0.3", "touch ButtonB", "wait 0.1");
        Vector3 effect = PathEffect.localPosition;
        Sphere.UpdatePathEffectPosition(new Vector3(5, 5, 5));
        // While flying, the effect ignores new positions; StopFly then ends the flight with no
        // forward push.
        Assert.Equal(effect, PathEffect.localPosition);
        Sphere.StopFly();
        float at = Player.position.z;
        Do("wait 0.5");
        Assert.Equal(Sphere.StageList.MoveWithArray, Sphere.Stage);
        Assert.Equal(at, Player.position.z);
    }

    [Fact]
    public void BallContactsPlayTheHitAndLeavingOnePushesTheBall()
    {
        Start("Level1");
        Do("send Ball OnCollisionEnter");
        Assert.Contains("Audio plays: Spherehit at (2000.00, 0.00, 0.00)", Output.ToString());
        Do("touch ButtonA", "send Ball OnCollisionExit");
        // 22.5 along +z is 1.5 times the throw speed of 15 seen above.
        Near(new Vector3(0, 0, 22.5f), Get<Rigidbody>("Ball").velocity);
    }

    [Fact]
    public void StopsInTheFirstHalfSecondAreIgnoredAndUnsavedThrowsGoBackToMove()
    {
        Start("Level1");
        Do("touch ButtonA", "wait 0.3", "touch ButtonA", "wait 0.3");
        // The stop came 0.3 s in, inside the first half second, so the throw goes on.
        Assert.Equal(Sphere.StageList.CastSphere, Sphere.Stage);
        Do("touch ButtonB", "wait 0.3");
        Assert.Equal(Sphere.StageList.MoveWithArray, Sphere.Stage);

        Sphere.SaveCastPosition = false;
        Throw();
        // With SaveCastPosition off, a stopped throw leaves no path and returns to plain Move.
        Assert.Equal(Sphere.StageList.Move, Sphere.Stage);
        Assert.False(Get<ParticleSystem>("PathEffect").isPlaying);
    }

    [Fact]
    public void AFullRecordStopsTheThrowByItself()
    {
        Start("Level1");
        Do("touch ButtonA", "wait 5");
        Assert.Equal(Sphere.StageList.MoveWithArray, Sphere.Stage);
        // Left alone, the throw stops itself once the record reaches 99 points.
        Assert.Equal(99, Sphere.PathEffectMesh.vertices.Length);
    }

    [Fact]
    public void ButtonBEndsTheFlightAndNoSecondFlightStartsBeforeLanding()
    {
        Start("Level1");
        Throw();
        Do("touch ButtonB", "wait 0.1", "touch ButtonB");
        // A second ButtonB 0.1 s in ends the flight, and the view goes back from 70 to 60.
        Assert.Equal(60, Get<Camera>("PlayerCamera").fieldOfView);
        Do("touch ButtonB");
        // A press right after, before landing, starts no flight; one second later one does.
        Assert.Equal(Sphere.StageList.MoveWithArray, Sphere.Stage);
        Do("wait 1", "touch ButtonB");
        Assert.Equal(Sphere.StageList.FlyPlayer, Sphere.Stage);
    }
}

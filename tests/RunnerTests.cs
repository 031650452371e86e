/*
 * Drives the runner scene, game2, from a fresh Game.Start. Triggers are fired by hand with Touch
 * and turns with Space or a turn message, so the ball, checkpoint, finish and chaser can be
 * checked frame by frame.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game;

public class RunnerTests
{
    static Transform Ball => Find("ball").transform;

    static void Runner()
    {
        Start();
        Open("game2");
    }

    [Fact]
    public void BallRunsAlongItsHeadingAndSpaceOrTurnJumpsOrTurns()
    {
        Runner();
        var from = Ball.position;
        // Ten frames move the ball 0.61 along z; after corner1 is entered and left, Space turns it
        // onto x with z unchanged.
        Frames(10);
        Assert.Equal(from.z + 0.61f, Ball.position.z, 3);
        Touch("corner1", "ball", "Enter");
        Touch("corner1", "ball", "Exit");
        Key(KeyCode.Space);
        from = Ball.position;
        Frames(10);
        Assert.Equal(from.x + 0.61f, Ball.position.x, 3);
        Assert.Equal(from.z, Ball.position.z, 3);
        Touch("corner2", "ball", "Enter");
        Touch("corner2", "ball", "Exit");
        // A turn message after corner2 sets vertical velocity 8, and the next Space turns the ball
        // back onto z without changing that velocity.
        Find("ball").SendMessage("turn", null);
        Assert.Equal(8, Find("ball").GetComponent<Rigidbody>().velocity.y);
        Key(KeyCode.Space);
        from = Ball.position;
        Frames(10);
        Assert.Equal(from.z + 0.61f, Ball.position.z, 3);
        Assert.Equal(8, Find("ball").GetComponent<Rigidbody>().velocity.y);
    }

    [Fact]
    public void CornerKeepsTheCheckpointPlaysItsAnimationAndAFallGoesBackToIt()
    {
        Runner();
        var music = Get<AudioSource>("Camera");
        Frames(10);
        int entered = music.timeSamples;
        Touch("corner2", "ball", "Enter");
        Key(KeyCode.Space);
        Assert.Equal("getin", Get<Animator>("anim2").trigger);
        Frames(8);
        int left = music.timeSamples;
        Touch("corner2", "ball", "Exit");
        Input.touchCount = 1;
        Touch("corner1", "ball", "Stay");
        Assert.Equal("getin", Get<Animator>("anim1").trigger);
        // Dropping the ball to y 890 is a fall: the next frame puts it on corner2, the last corner
        // entered, since corner1 only got Stay, and rewinds the music to the mean of the entry and
        // exit samples, e.g. 1000 and 1400 give 1200.
        Ball.position = new Vector3(5, 890, 5);
        Frames(1);
        Assert.Equal(Find("corner2").transform.position, Ball.position);
        Assert.Equal((entered + left) / 2, music.timeSamples);
        Assert.False(Find("ball").GetComponent<ballctrl>().canjump);
        Frames(10);
        Assert.Equal(10.61f, Ball.position.x, 3);
    }

    [Fact]
    public void FinishShowsTheEndScreenStoresProgressAndDestroysTheBall()
    {
        Runner();
        Touch("finish", "ball", "Enter");
        Assert.True(Find("over").activeSelf);
        Assert.Equal("1", Saved("mode[@id='1']/level"));
        Assert.Equal("0", Saved("mode[@id='2']/locked"));
        Assert.Null(Find("ball"));
        var camera = Find("Camera").transform.position;
        // With the ball destroyed the camera stays where it was over five frames.
        Frames(5);
        Assert.Equal(camera, Find("Camera").transform.position);
        Open("restart");
        Assert.NotNull(Find("ball"));
        Touch("finish", "ball", "Enter");
        Frames(1);
        Open("return");
        Assert.NotNull(Find("btngroup"));
    }

    [Fact]
    public void ChaserFollowsTheBallAndStopsWhileSomethingIsInItsTrigger()
    {
        Runner();
        Frames(3);
        var chaser = Get<NavMeshAgent>("chaser");
        // After three frames the chaser heads for the ball's position, and it stops while the ball
        // is inside its trigger.
        Assert.Equal(Ball.position, chaser.destination);
        Touch("chaser", "ball", "Enter");
        Assert.True(chaser.isStopped);
        Touch("chaser", "ball", "Exit");
        Assert.False(chaser.isStopped);
    }
}

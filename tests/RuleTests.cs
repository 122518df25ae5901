/*
 * Checks the single rules the jobs rest on: level and aircraft locks in Common, AndroidTool's one
 * callback per ad type, the timings of take-off, climb, ceiling and bank in AirPlane, the joystick
 * radius, the landing threshold, pad pick-ups, the route's last gate, free mode after the scene
 * was left, and the paused win timer. Like JobTests they play by commands from a fresh boot, but
 * some reach into state directly, such as trimming Mission.point.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Common_LevelZeroAndAircraftOneAreOpen_UnlocksReadBack_NoLevelAboveTen()
    {
        Assert.True(Common.Get_Level_Lock(0));
        Assert.True(Common.Get_AirPlane_Lock(1));
        Assert.False(Common.Get_Level_Lock(3));
        Common.Save_Level_Lock(3);
        // Level 11 is above ten, so saving it changes nothing and it still reads as locked, while
        // level 3 opens.
        Common.Save_Level_Lock(11);
        Assert.True(Common.Get_Level_Lock(3));
        Assert.False(Common.Get_Level_Lock(11));
    }

    [Fact]
    public void AndroidTool_AWatchedVideoWithNoCallbackWaitingThrows()
    {
        // Type 3 has no callback waiting, so the callback throws instead of being ignored.
        Assert.ThrowsAny<Exception>(() => AndroidTool.single.gameObject.SendMessage("AdSuccessCallBack", "3"));
    }

    [Fact]
    public void AndroidTool_ANewCallbackReplacesTheOld_RemoveEmptiesTheSlot()
    {
        string ran = "";
        AndroidTool.AdCallBack second = () => ran += "second";
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Free, () => ran += "first");
        // A second registration for the same type replaces the first, so only "second" runs; after
        // RemoveEvent the slot is empty and a watched video throws, as above.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Free, second);
        AdWatched(AndroidToolEnum.Free);
        Assert.Equal("second", ran);
        AndroidTool.single.RemoveEvent(AndroidToolEnum.Free, second);
        Assert.ThrowsAny<Exception>(() => AdWatched(AndroidToolEnum.Free));
    }

    [Fact]
    public void AirPlane_TakesOffOneSecondAfterHoldingUp()
    {
        StartLevel(1);
        // 0.95 and 1.05 seconds bracket the one-second take-off: still READY on the floor, then
        // LOW_AIR and flying.
        Do("drag height up", "wait 0.95");
        Assert.Equal(PLANE_HEIGHT_STATE.READY, Plane.plane_height_state);
        Assert.Equal(PLANE_STATE.FLOOR, Plane.plane_state);
        Do("wait 0.1");
        Assert.Equal(PLANE_HEIGHT_STATE.LOW_AIR, Plane.plane_height_state);
        Assert.Equal(PLANE_STATE.FLY, Plane.plane_state);
    }

    [Theory]
    [InlineData("drag height down")]
    [InlineData("release height")]
    public void AirPlane_PushingDownOrLettingGoCancelsTheTakeOff(string cancel)
    {
        StartLevel(1);
        // Cancelling at 0.5 seconds, before the one second is up, leaves the plane on the ground
        // at its start height even after two more seconds.
        Do("drag height up", "wait 0.5", cancel, "release height", "wait 2");
        Assert.Equal(PLANE_HEIGHT_STATE.GROUND, Plane.plane_height_state);
        Assert.Equal(PLANE_STATE.FLOOR, Plane.plane_state);
        Assert.Equal(Common.Airplane_pos[0].y, Plane.transform.position.y, 3);
    }

    [Fact]
    public void AirPlane_HalfASecondOfClimbingGivesHighFlight_TheCeilingHolds_NearTheGroundGivesLowFlight()
    {
        StartLevel(1);
        // Take-off at 1 second plus half a second of climbing: LOW_AIR at 1.4, HIGH_AIR at 1.6.
        Do("drag height up", "wait 1.4");
        Assert.Equal(PLANE_HEIGHT_STATE.LOW_AIR, Plane.plane_height_state);
        Do("wait 0.2");
        Assert.Equal(PLANE_HEIGHT_STATE.HEIGHT_AIR, Plane.plane_height_state);
        // Pushing down keeps HIGH_AIR for 0.5 seconds and gives LOW_AIR by 2 seconds, near the
        // ground; climbing for 20 seconds stops between 500 and 501.
        Do("wait 1", "drag height down", "wait 0.5");
        Assert.Equal(PLANE_HEIGHT_STATE.HEIGHT_AIR, Plane.plane_height_state);
        Do("wait 1.5");
        Assert.Equal(PLANE_HEIGHT_STATE.LOW_AIR, Plane.plane_height_state);
        Do("drag height up", "wait 20");
        Assert.InRange(Plane.transform.position.y, 500, 501);
    }

    [Fact]
    public void AirPlane_AHalfPushHoldsTheBankAtFiveDegrees_LettingGoLevelsIt()
    {
        StartLevel(1);
        var model = Plane.transform.GetChild(0);
        Do("drag height up", "wait 2", "drag stick 0.5 0", "wait 2");
        // A half push holds the model's bank at 5 degrees; letting go brings it back to exactly 0
        // within a second.
        Assert.Equal(5, model.localEulerAngles.y, 3);
        Do("release stick", "wait 1");
        Assert.Equal(0, model.localEulerAngles.y);
    }

    [Fact]
    public void JoyStick_ADragPastTheRimIsHeldAtTheRadius()
    {
        StartLevel(1);
        // A drag twice past the rim is clamped: the stick value is 1 and the knob stays 100 units
        // from the centre.
        Do("drag stick 2 0");
        Assert.Equal(1, Plane.joyStick_vigor.x, 3);
        Assert.Equal(100, Find("Content").transform.localPosition.magnitude, 3);
    }

    [Fact]
    public void AirPlaneCollision_ANormalOf0_8Lands_LessCrashes()
    {
        StartLevel(1);
        // A contact normal of 0.8 still lands, while 0.79 crashes, so the threshold is 0.8
        // inclusive.
        Do("drag height up", "wait 2", "release height", "hit Ground 0.8");
        Assert.Equal(PLANE_STATE.FLOOR, Plane.plane_state);
        Assert.Equal(PLANE_HEIGHT_STATE.GROUND, Plane.plane_height_state);
        Assert.False(Find("LosePanel"));
        Do("hit Ground 0.79");
        Assert.True(Find("LosePanel"));
    }

    [Fact]
    public void AirPlaneCollision_APadBeforeTheRouteIsDoneStartsAPickUpOnlyWhereAPassengerWaits()
    {
        StartLevel(1);
        // Pad2 before the route is done, where no passenger waits, neither wins nor hides the
        // sticks; Pad1 does hide them and the passenger walks more than 3 units closer in a
        // second.
        Do("wait 36", "hit Pad2");
        Assert.True(Find("Sticks"));
        Assert.NotEqual("win", Sound);
        float far = (Find("Man").transform.position - Plane.transform.position).magnitude;
        Do("hit Pad1", "wait 1");
        Assert.False(Find("Sticks"));
        Assert.True((Find("Man").transform.position - Plane.transform.position).magnitude < far - 3);
    }

    [Fact]
    public void Check_TheLastGateOfARouteWins()
    {
        StartLevel(1);
        Do("wait 36");
        // Removing two points from index 2 leaves Gate1 and Gate2 as the whole route, so Gate2
        // becomes the last gate and wins.
        Mission.Instance.point.RemoveRange(2, 2);
        Do("enter Gate1");
        Assert.NotEqual("win", Sound);
        Do("enter Gate2");
        Assert.Equal("uncheck", Material("Gate2"));
        Assert.Equal("win", Sound);
    }

    [Fact]
    public void SelectLv_FreeModeSetAfterTheSceneWasReleasedStillOpensTheGameInFreeMode()
    {
        Do("tap Start", "tap Choose", "tap FreedomMode");
        AdWatched(AndroidToolEnum.UnLockAirPlane);
        // Going through LevelMode and back clears is_Freedom; free mode is already unlocked, so
        // tapping it again opens the game with no video.
        Do("tap Pause", "tap Home", "tap Start", "tap Choose", "tap LevelMode", "tap Back");
        Assert.False(Common.is_Freedom);
        Do("tap FreedomMode", "look");
        Assert.Equal("Game", Scene);
        Assert.True(Find("SnowMap"));
    }

    [Fact]
    public void GameManager_PauseFreezesTheWinPanelsTimerUntilResume()
    {
        StartLevel(1);
        Do(Route);
        // The landing happens while paused, and three paused seconds show no panel; after Resume,
        // 1.6 seconds passes the 1.5-second delay.
        Do("tap Pause", "hit Pad2", "wait 3");
        Assert.False(Find("WinPanel"));
        Do("tap Resume", "wait 1.6");
        Assert.True(Find("WinPanel"));
    }
}

/*
 * Each test starts from a fresh boot made by the GameTest constructor, drives the game with text
 * commands through Do, and checks the scene name, objects found by name, saved unlocks and the
 * calls recorded in AndroidJavaObject.calls. Ad videos never finish by themselves: a test waits,
 * then AdWatched sends the success callback for one ad type and runs a frame, so whatever waits on
 * that type goes on. Level play goes through StartLevel, and Route plays level 1 from its tutorial
 * to the last landing. Lock getters take a level index counted from 0, while Cur_Lv counts from 1.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test for each of the game's jobs, played the way a player reaches it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void BootKeepsTheAudioManagerAndGoesToTheMainMenuWithMusic()
    {
        // Assert.True on a GameObject uses the implicit bool, which is false for null or
        // destroyed, and Find only returns objects active in the hierarchy, so this also shows the
        // manager is active.
        Assert.Equal("Main", Scene);
        Assert.True(Find("AudioMgr"));
        Assert.True(AudioMgr.ins.music_audio.isPlaying);
    }

    [Fact]
    public void StartOpensTheAircraftChoice()
    {
        Do("tap Start");
        Assert.Equal("SlelectAirPlane", Scene);
    }

    [Fact]
    public void EnglishIsFollowedByMenuTaskTutorialAndResult()
    {
        Do("tap Language", "tap English");
        var title = Find("Title").transform;
        // Restart sets Common.is_CN, so a run starts in Chinese (the tutorial test expects Chinese
        // tips); after English the title's second child is the one shown.
        Assert.True(title.GetChild(1).gameObject.activeSelf);
        Assert.False(title.GetChild(0).gameObject.activeSelf);
        Do("tap Start", "tap Choose", "tap LevelMode", "tap Lv1");
        // Mission texts are indexed by level minus one: Lv1 uses [0], as Lv3 uses [2] further
        // down.
        Assert.Equal(Common.Task_Mission_text_EN[0], Text("Mission"));
        Do("tap StartGame", "look", "hit Mountain");
        Assert.StartsWith("Hello new pilot", Text("Tips"));
        // Hitting the mountain loses at once, so the panel checked here is the lose panel in its
        // English form.
        Assert.True(Find("LosePanel").transform.GetChild(0).GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void MenuButtonsAreHandedToTheActivity()
    {
        Do("tap MoreGame", "tap KeFu", "tap YinSi", "tap Exit");
        // Equal compares the whole list, so boot and the main menu add no Android call; each
        // button adds one call, in tap order.
        Assert.Equal(new[] { "MoreGame()", "KeFu()", "YinSi()", "Quit()" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void BrowsingWrapsAroundAndShowsTheLock()
    {
        // Cur_AirPlane_Index starts at 0 after Restart; Left from 0 wraps to 2 and Right from 2
        // wraps back to 0, so three aircraft are browsed, with object names one above the index
        // (index 2 shows Model3).
        Do("tap Start", "tap Left");
        Assert.Equal(2, Common.Cur_AirPlane_Index);
        Assert.True(Find("Model3"));
        // The selection ring moves under the aircraft now shown.
        Assert.Equal(Find("Plane3").transform.position.x, Find("circle").transform.position.x);
        Assert.True(Find("go_lock"));
        Do("tap Right");
        Assert.Equal(0, Common.Cur_AirPlane_Index);
        Assert.False(Find("go_lock"));
        // Tapping Plane2 selects index 1; only the first aircraft is open on a fresh save, so the
        // lock shows.
        Do("tap Plane2");
        Assert.True(Find("Model2"));
        Assert.False(Find("Model1"));
        Assert.True(Find("go_lock"));
    }

    [Fact]
    public void AnUnlockedAircraftGoesOnWithAnInterstitial()
    {
        Do("tap Start", "tap Choose");
        Assert.Equal("SelectLv", Scene);
        // An open aircraft goes straight to level choice, and the interstitial is the last Android
        // call.
        Assert.Equal("InsertScreen()", LastAndroidCall);
    }

    [Fact]
    public void ALockedAircraftGoesOnOnlyWhenTheVideoWasWatched()
    {
        // The video request is made but the scene stays until the success callback arrives.
        Do("tap Start", "tap Plane2", "tap Choose", "wait 1");
        Assert.Equal("SlelectAirPlane", Scene);
        Assert.Equal("GameVideo1(5)", LastAndroidCall);
        AdWatched(AndroidToolEnum.UnLockAirPlane);
        Assert.Equal("SelectLv", Scene);
        // The lock getter for aircraft counts from 1: Plane2 reads back as Get_AirPlane_Lock(2).
        Assert.True(Common.Get_AirPlane_Lock(2));
    }

    [Fact]
    public void ModesLevelListBackAndFreeModeBehindAVideo()
    {
        Do("tap Start", "tap Choose", "tap Back");
        Assert.Equal("Main", Scene);
        Do("tap Start", "tap Choose", "tap LevelMode");
        var levels = Find("level_panel").transform;
        // Ten level buttons; only level index 0 is open on a fresh save, so the first button's
        // second child is hidden and the second button's is shown.
        Assert.Equal(10, levels.childCount);
        Assert.Equal("10", levels.GetChild(9).Find("on/Text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(levels.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.True(levels.GetChild(1).GetChild(1).gameObject.activeSelf);
        Do("tap Back", "tap FreedomMode", "wait 1");
        Assert.Equal("SelectLv", Scene);
        Assert.Equal("GameVideo1(5)", LastAndroidCall);
        // Free mode is unlocked by a callback of the UnLockAirPlane type too.
        AdWatched(AndroidToolEnum.UnLockAirPlane);
        Do("look");
        Assert.Equal("Game", Scene);
        Assert.True(Common.Get_FreedomMode_Lock());
        Assert.True(Find("SnowMap"));
        Assert.False(Find("GrassMap"));
        Assert.False(Find("Arrow"));
    }

    [Fact]
    public void TheTaskPanelShowsTheLevelAndItsMission()
    {
        Do("tap Start", "tap Choose", "tap LevelMode", "tap Lv3");
        Assert.Equal("3", Text("Title"));
        Assert.Equal(Common.Task_Mission_text[2], Text("Mission"));
        Do("tap CloseTask");
        // Find gives null for an inactive object, so the closed panel converts to false.
        Assert.False(Find("task_panel"));

        // The stars show, lit as saved for that level, with none left over from the last one.
        Common.Save_Level_Star_Num(2, 2);
        // Counts the star slots whose first child, the lit image, is active.
        int Lit()
        {
            int lit = 0;
            var star = Find("Star").transform;
            for (int i = 0; i < star.childCount; i++)
                if (star.GetChild(i).GetChild(0).gameObject.activeSelf)
                    lit++;
            return lit;
        }
        Do("tap Lv3");
        Assert.Equal(2, Lit());
        Do("tap CloseTask", "tap Lv1");
        Assert.Equal(0, Lit());
    }

    [Fact]
    public void ALockedLevelOpensAfterTheVideoAtItsStart()
    {
        Do("tap Start", "tap Choose", "tap LevelMode", "tap Lv3", "tap StartGame", "wait 1");
        Assert.Equal("SelectLv", Scene);
        AdWatched(AndroidToolEnum.UnLockAirPlane);
        Do("look");
        Assert.Equal("Game", Scene);
        Assert.True(Common.Get_Level_Lock(2));
        // Level 3 starts at pose index 2, to three decimal places.
        Assert.Equal(Common.Airplane_pos[2].z, Plane.transform.position.z, 3);
        Assert.Equal(Common.Airplane_rotation[2], Plane.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void TakeOffClimbTurnAndGroundDistance()
    {
        StartLevel(1);
        var rotor = Plane.transform.GetChild(0).GetChild(0);
        float before = rotor.localEulerAngles.y;
        Do("drag height up");
        // 3000/60f is 50 degrees, the rotor turn expected from the one drag, to one decimal place.
        Assert.Equal(3000 / 60f, rotor.localEulerAngles.y - before, 1);
        Do("wait 2");
        Assert.Equal(PLANE_STATE.FLY, Plane.plane_state);
        Assert.Equal(PLANE_HEIGHT_STATE.HEIGHT_AIR, Plane.plane_height_state);
        Assert.True(Plane.transform.position.y > Common.Airplane_pos[0].y + 10);
        var start = Plane.transform.position;
        Do("release height", "drag stick 1 0", "wait 1", "release stick");
        // The stub keeps localEulerAngles unwrapped, so a heading of -140 can be compared as it
        // stands; after the turn it differs even when rounded to whole degrees.
        Assert.NotEqual(-140, Plane.transform.localEulerAngles.y, 0);
        Assert.True((Plane.transform.position - start).magnitude > 30);
        // The distance label shows the plane's height, floored to a whole number.
        Assert.Equal(Math.Floor(Plane.transform.position.y).ToString(), Text("Distance"));
    }

    [Fact]
    public void ViewsTurnAndTheMenuCameraAndRingsAnimate()
    {
        Do("wait 1");
        // The menu camera turns 5 degrees in one second.
        Assert.Equal(5, Find("MenuCamera").transform.localEulerAngles.y, 0);
        StartLevel(1);
        var camera = GameManager.Instance.camera_trans;
        Do("tap View");
        // ~(1 << 11) is every layer except 11, so the first View hides layer 11 and shows
        // DriveRoom; the second View gives -1, all layers, and hides DriveRoom.
        Assert.Equal(~(1 << 11), camera.GetComponent<Camera>().cullingMask);
        Assert.True(Find("DriveRoom"));
        Do("tap View");
        Assert.Equal(-1, camera.GetComponent<Camera>().cullingMask);
        Assert.False(Find("DriveRoom"));
        Do("drag view 30");
        // Dragging the view 30 turns the camera's parent 10 degrees, a third of the drag.
        Assert.Equal(10, camera.parent.localEulerAngles.y, 3);
        float ring = Find("Ring1").transform.localPosition.y;
        Do("wait 1");
        // The ring rises 20 units in one second.
        Assert.Equal(ring + 20, Find("Ring1").transform.localPosition.y, 1);
    }

    [Fact]
    public void FlyTheRoutePickUpThePassengerAndLand()
    {
        StartLevel(1);
        // Gates count only in order: Gate2 before Gate1 leaves the mission index at 0.
        Do("wait 36", "enter Gate2");
        Assert.Equal(0, Mission.Instance.curMissionIndex);
        Assert.Equal("uncheck", Material("Gate2"));
        Do("enter Gate1");
        Assert.Equal(1, Mission.Instance.curMissionIndex);
        Assert.Equal("link", Sound);
        // After a gate is passed it shows the unchecked material, and the next gate shows the
        // checked one.
        Assert.Equal("uncheck", Material("Gate1"));
        Assert.Equal("check", Material("Gate2"));
        var toGate = Find("Gate2").transform.position - Plane.forward_ob.position;
        float aim = Plane.transform.localEulerAngles.y + Plane.forward_ob.localEulerAngles.y;
        // The pointer's heading is the plane's yaw plus forward_ob's local yaw; Atan2(x, z) gives
        // the gate's heading from +z, and Angle wraps the difference into [-180, 180), so 359
        // minus -1 gives Angle(360) = 540 % 360 - 180 = 0.
        Assert.Equal(0, Angle(aim - MathF.Atan2(toGate.x, toGate.z) * Mathf.Rad2Deg), 2);
        Do("enter Gate2", "hit Pad1");
        Assert.Equal(2, Mission.Instance.curMissionIndex);
        Assert.False(Find("Sticks"));
        var man = Find("Man").transform;
        float far = (Plane.transform.position - man.position).magnitude;
        Do("wait 5");
        // On the pad the passenger walks 20 units closer in 5 seconds, 4 per second.
        Assert.Equal(far - 20, (Plane.transform.position - man.position).magnitude, 1);
        Do("hit Man");
        Assert.Equal(3, Mission.Instance.curMissionIndex);
        // Picking up the passenger removes him and gives back the sticks; landing on Pad2 then
        // wins.
        Assert.False(Find("Man"));
        Assert.True(Find("Sticks"));
        Do("hit Pad2");
        Assert.Equal("win", Sound);
    }

    [Fact]
    public void AnObstacleLosesTheLevel()
    {
        StartLevel(1);
        Do("hit Mountain");
        Assert.True(Find("LosePanel"));
        Assert.Equal("failed", Sound);
        Assert.False(Find("Sticks"));
    }

    [Fact]
    public void WinPanelAfterOneAndAHalfSecondsThenContinue()
    {
        StartLevel(1);
        Do(Route);
        Do("hit Pad2");
        Assert.Equal("win", Sound);
        Assert.False(Find("Sticks"));
        Assert.False(Find("Buttons"));
        // The win panel appears between 1.4 and 1.6 seconds after the landing, that is after 1.5
        // seconds.
        Do("wait 1.4");
        Assert.False(Find("WinPanel"));
        Do("wait 0.2");
        Assert.True(Find("WinPanel"));
        Do("tap Continue", "look");
        // Winning Lv1 opens level index 1; Continue loads Lv2, so Cur_Lv is 2 and the plane starts
        // at pose index 1.
        Assert.True(Common.Get_Level_Lock(1));
        Assert.Equal("Game", Scene);
        Assert.Equal(2, Common.Cur_Lv);
        Assert.Equal(Common.Airplane_pos[1].z, Plane.transform.position.z, 3);
    }

    [Fact]
    public void PauseResumeRetryHome()
    {
        StartLevel(1);
        Do("drag height up", "wait 2", "tap Pause");
        Assert.Equal(0, Time.timeScale);
        float y = Plane.transform.position.y;
        Do("wait 1");
        // With timeScale at 0 the height stays exactly the same.
        Assert.Equal(y, Plane.transform.position.y);
        Do("tap Resume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Plane.transform.position.y > y);
        Do("tap Pause", "tap Retry", "look");
        Assert.Equal("Game", Scene);
        Assert.Equal(1, Time.timeScale);
        // Retry puts the plane back on the ground and restores timeScale to 1, as Home also does.
        Assert.Equal(PLANE_HEIGHT_STATE.GROUND, Plane.plane_height_state);
        Do("tap Pause", "tap Home");
        Assert.Equal("Main", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheTutorialShowsItsTipsThenTheRoute()
    {
        StartLevel(1);
        Assert.StartsWith("新晋飞行员", Text("Tips"));
        Assert.False(Find("Mission"));
        Assert.False(Find("Arrow"));
        // The tutorial tips change at 5.5 and 30.5 seconds and close by 35.5 seconds, when the
        // mission and arrow appear; Route's "wait 36" gets past this.
        Do("wait 5.5");
        Assert.StartsWith("首先", Text("Tips"));
        Assert.True(Find("VerticalHint"));
        Do("wait 25");
        Assert.StartsWith("做的好", Text("Tips"));
        Do("wait 5");
        Assert.False(Find("TipsPanel"));
        Assert.True(Find("Mission"));
        Assert.True(Find("Arrow"));
    }

    [Fact]
    public void AWatchedVideoRunsTheCallbackWaitingForItsType()
    {
        int runs = 0;
        // CallAdEvent keeps the callback for its type and asks for the video; one watched video
        // runs it once.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Level, () => runs++);
        Assert.Equal("GameVideo1(3)", LastAndroidCall);
        AdWatched(AndroidToolEnum.Level);
        Assert.Equal(1, runs);
        AndroidTool.single.InsertFunc();
        Assert.Equal("InsertScreen()", LastAndroidCall);
    }

    [Fact]
    public void UnlocksOutlastARestart()
    {
        var saves = Path.GetTempFileName();
        // The same save file is read on the second Restart, so the unlock is read back from disk;
        // the temp file is deleted at the end.
        Restart(saves);
        Do("tap Start", "tap Plane2", "tap Choose");
        AdWatched(AndroidToolEnum.UnLockAirPlane);
        Restart(saves);
        Do("tap Start", "tap Plane2");
        Assert.False(Find("go_lock"));
        File.Delete(saves);
    }
}

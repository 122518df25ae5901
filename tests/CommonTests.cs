using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommonTests
{
    public CommonTests() => Engine.Reset();

    [Fact]
    public void LevelZeroAndAircraftOneAreOpenAndAnUnlockReadsBack()
    {
        Assert.True(Common.Get_Level_Lock(0));
        Assert.True(Common.Get_AirPlane_Lock(1));
        Assert.False(Common.Get_Level_Lock(3));
        Assert.False(Common.Get_AirPlane_Lock(2));
        Common.Save_Level_Lock(3);
        Common.Save_AirPlane_Lock(2);
        Assert.True(Common.Get_Level_Lock(3));
        Assert.True(Common.Get_AirPlane_Lock(2));
    }
}

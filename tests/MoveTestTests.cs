using UnityEngine;
using Xunit;

/// <summary>MoveTest: a jump along an arc from one object to another.</summary>
public class MoveTestTests
{
    [Fact]
    public void AJumpWhoseStepPassesTheEndLandsOnItAndStays()
    {
        Play.Scene("Gallery");
        MoveTest jump = Build.Add<MoveTest>(Build.Obj("Jumper"));
        jump.jumpFrom = Build.Obj("From");
        jump.jumpTo = Build.Obj("To", null, new Vector3(10, 0, 0));
        jump.flySpeed = 2000;                      // 40 of the 100 in a frame
        Play.Do("run 1");
        Assert.Equal(new Vector3(10, 0, 0), jump.transform.position);
    }
}

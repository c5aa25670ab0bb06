using UnityEngine;
using Xunit;

public class EngineSmokeTests : HostTest
{
    [Fact]
    public void Builds_and_runs_a_frame()
    {
        Obj("Transition_Audio");
        Frames();
        Assert.NotNull(GameObject.Find("Transition_Audio"));
    }
}

/*
 * Steps a CubeMover at frames of 0.125 s and checks that each frame it moves by speed times delta
 * time, turning back once its distance from the start passes maxMovement.
 */
using UnityEngine;
using Xunit;

public class CubeMoverTests
{
    [Fact]
    public void MovesBySpeedTimesDeltaTimeAndTurnsBackAtMaxMovement()
    {
        EngineHost.Reset();
        EngineHost.FrameStep = 0.125f;
        CubeMover cube = new GameObject("Cube").AddComponent<CubeMover>();
        cube.xSpeed = 4f; cube.ySpeed = -2f; cube.maxMovement = 1f;

        EngineHost.Step();
        // Per frame: x moves 4 × 0.125 = 0.5 and y moves −2 × 0.125 = −0.25.
        Assert.Equal(new Vector3(0.5f, -0.25f, 0f), cube.transform.position);
        EngineHost.Step();   // 1.12 from the start: turns back
        Assert.Equal(new Vector3(1f, -0.5f, 0f), cube.transform.position);
        EngineHost.Step();
        Assert.Equal(new Vector3(0.5f, -0.25f, 0f), cube.transform.position);
    }
}

using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>Running the Newton lab: run, pause and stop (Lab3D.iPlayStation) and its fixed-step clock (RunNewton_S).</summary>
    [Collection("Unity")]
    public class NewtonRunTests
    {
        internal static RunNewton_S NewtonScene()
        {
            Engine.Reset();
            Lab3D.Init();
            Lab3D.iPlayStation = 0;
            NewtonCommon.iNeedPreCompute = 1;
            RunNewton_S run = new GameObject("RunNewton").AddComponent<RunNewton_S>();
            Engine.Run(2);
            return run;
        }

        [Fact]
        public void RunAdvancesTheClockAndStopPutsItBack()
        {
            RunNewton_S run = NewtonScene();
            Assert.Equal(0, NewtonCommon.iFixedUpdateCount);

            run.RunNewton();
            Assert.Equal(1, Lab3D.iPlayStation);
            Engine.Run(10);
            Assert.Equal(10, NewtonCommon.iFixedUpdateCount);
            Assert.Equal(10 * NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale, NewtonCommon.dNewtonTimeNow, 9);

            run.StopNewton();
            Assert.Equal(0, Lab3D.iPlayStation);
            Engine.Run(30);                        // the pre-compute countdown, then the clock is reset and held
            Assert.Equal(0, NewtonCommon.iFixedUpdateCount);
            Assert.Equal(0.0, NewtonCommon.dNewtonTimeNow);
            Assert.Equal(0f, Time.timeScale);
        }

        [Fact]
        public void PauseStopsTimeAndASecondPauseResumes()
        {
            RunNewton_S run = NewtonScene();
            run.RunNewton();
            Engine.Run(5);

            run.PauseNewton();
            Assert.Equal(3, Lab3D.iPlayStation);   // pausing: the next Update makes it paused (2)
            Assert.Equal(0f, Time.timeScale);

            Lab3D.iPlayStation = 2;
            run.PauseNewton();
            Assert.Equal(1, Lab3D.iPlayStation);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void LockedLabDoesNotFinishPausing()
        {
            RunNewton_S run = NewtonScene();
            Assert.False(Lab3D.isUnlocked);
            run.RunNewton();
            run.PauseNewton();
            Engine.Run(3);
            Assert.Equal(3, Lab3D.iPlayStation);   // RunNewton_S.Update returns at once while locked
        }
    }
}

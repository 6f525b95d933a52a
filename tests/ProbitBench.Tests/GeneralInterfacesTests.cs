using GeneralInterfaces;
using Xunit;

// WinForms under Mono is not safe for controls made on several threads at once: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProbitBench.Tests
{
    public class GeneralInterfacesTests
    {
        [Fact]
        public void TestStatePassesUntilMarkedFailedAndAbortFails()
        {
            cTestState state = new cTestState();
            state.Start(null);
            Assert.Same(state, cBasicTestsequenceParameters.m_current_test);
            state.AddErrorReference(null);
            Assert.Empty(state.error_references);
            Assert.True(state.Finish());
            state.Start(null);
            state.Failed();
            Assert.False(state.Finish());
            Assert.Null(cBasicTestsequenceParameters.m_current_test);
            state.Start(null);
            state.Abort();
            Assert.True(state.test_aborted);
            Assert.False(state.Finish());
        }
    }
}

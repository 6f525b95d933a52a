using GeneralInterfaces;
using Xunit;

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

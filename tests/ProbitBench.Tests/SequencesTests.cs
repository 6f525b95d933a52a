using System;
using System.IO;
using ProbitBench.Sequences;
using Xunit;

namespace ProbitBench.Tests
{
    public class SequencesTests
    {
        // SolleVel's build output (010_SolleVel writes it there; the solution build makes it)
        private static readonly string SEQUENCES_PATH = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_ProbitBench/bin/Debug/Sequences"));

        [Fact]
        public void LoaderFindsSolleVelInformationRootAndOptions()
        {
            cGlobalApplication.SEQUENCES_DLL_PATH = SEQUENCES_PATH;
            cGlobalApplication.SEQUENCES_DLL_ARCHIVE_PATH = Path.Combine(SEQUENCES_PATH, "Archive");
            using (cSequences sequences = new cSequences())
            {
                cSequences.cDLLTestset testset = Assert.Single(cSequences.m_dll_testsets);
                Assert.Equal("SolleVel.dll", testset.m_dll_file_name);
                Assert.Equal("BRANELOR Developer", testset.m_dll_name);
                Assert.StartsWith("0.7.", testset.m_dll_version);
                Assert.NotEmpty(testset.m_dll_test_tree.child_nodes);
                Assert.NotNull(testset.m_generic_options);
            }
        }
    }
}

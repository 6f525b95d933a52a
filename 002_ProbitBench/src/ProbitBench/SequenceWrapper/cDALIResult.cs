/*
 * Result container with one list of per-command results, two further result lists and a single
 * relevant result. All of them are set up by Init.
 */
namespace ProbitBench.SequenceWrapper
{
    using ProbitConstants.DALI;
    using System.Collections.Generic;

    internal class cDALIResult
    {
        public List<Constants.sDRSResult> command_results;
        public List<Constants.sDRSResult> relevant_results1;
        public List<Constants.sDRSResult> relevant_results2;
        public Constants.sDRSResult relevant_result;

        public cDALIResult()
        {
            this.Init();
        }

        /// <summary>
        /// Init assigns new lists rather than clearing the old ones, so any list reference taken
        /// before the call keeps its old contents. relevant_result starts as the enum value -1
        /// cast, with both numbers zero.
        /// </summary>
        public void Init()
        {
            this.command_results = new List<Constants.sDRSResult>();
            this.relevant_results1 = new List<Constants.sDRSResult>();
            this.relevant_results2 = new List<Constants.sDRSResult>();
            this.relevant_result = new Constants.sDRSResult((Constants.eDRSResult)(-1), 0, 0);
        }
    }
}

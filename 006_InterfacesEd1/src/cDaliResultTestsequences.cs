/*
 * Holds the results of one test sequence: three result lists and one relevant_result. Init, which
 * the constructor also calls, resets all four fields to an empty, INIT state.
 */
using System.Collections.Generic;
using static ProbitConstants.DALI.Constants;


namespace InterfacesEd1
{
    public class cDaliResultTestsequences
    {
        
        public List<sDRSResult> command_results;
        public List<sDRSResult> relevant_results1;
        public List<sDRSResult> relevant_results2;

        public sDRSResult relevant_result;

        public cDaliResultTestsequences()
        {
            Init();
        }

        public void Init()
        {
            // Init builds new lists rather than clearing the old ones, so anything still holding
            // the old lists keeps their entries.
            command_results = new List<sDRSResult>();
            relevant_results1 = new List<sDRSResult>();
            relevant_results2 = new List<sDRSResult>();

            relevant_result = new sDRSResult(eDRSResult.INIT, 0, 0);
        }

    }

}

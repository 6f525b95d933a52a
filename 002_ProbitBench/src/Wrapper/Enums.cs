/*
 * Step and test results share UNKNOWN = -1, PASSED = 0 and FAILED = 1, so those map by integer
 * value; the test results add abort, skip and replacement outcomes.
 */
namespace Wrapper
{
    public enum eStepResult
    {
        UNKNOWN = -1,
        PASSED = 0,
        FAILED = 1,
    }

    public enum eTaskType
    {
        SINGLE = 0,
        LOOP = 1,
        LOOP_BREAK = 2,
        TIME_MEASURE = 3
    }

    public enum eTestResult
    {
        UNKNOWN = -1,
        PASSED = 0,
        FAILED = 1,
        ABORTED = 2,
        UNKNOWN_ABORT = 3,
        SKIPPED = 4,
        REPLACED = 5,
        INSUFFICIENT_SPECIFIED = 6
    }
}

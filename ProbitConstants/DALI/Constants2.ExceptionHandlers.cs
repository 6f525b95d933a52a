using ProbitConstants.DALI.Helper2;
using static ProbitConstants.DALI.Constants;

namespace ProbitConstants.DALI.Constants2
{
    /// <summary>Checks an answer against what eDALICommand2 lets answer.</summary>
    public class cExceptionHandler2
    {
        public void CheckAnswerException(eDALICommand2 command, sDRSResult result, eExceptionType[] accept_exceptions) { cDALIHelper2.m_codec.CheckAnswerException(command, result, accept_exceptions); }
        public string GetExpectedRange(eDALICommand2 command) { return cDALIHelper2.m_codec.GetExpectedRange(command); }
    }

    /// <summary>Checks an answer against what eDALICommand3 lets answer.</summary>
    public class cExceptionHandler3
    {
        public void CheckAnswerException(eDALICommand3 command, sDRSResult result, eExceptionType[] accept_exceptions) { cDALIHelper3.m_codec.CheckAnswerException(command, result, accept_exceptions); }
        public string GetExpectedRange(eDALICommand3 command) { return cDALIHelper3.m_codec.GetExpectedRange(command); }
    }

    /// <summary>Checks an answer against what eDALICommand4 lets answer.</summary>
    public class cExceptionHandler4
    {
        public void CheckAnswerException(eDALICommand4 command, sDRSResult result, eExceptionType[] accept_exceptions) { cDALIHelper4.m_codec.CheckAnswerException(command, result, accept_exceptions); }
        public string GetExpectedRange(eDALICommand4 command) { return cDALIHelper4.m_codec.GetExpectedRange(command); }
    }

    /// <summary>Checks an answer against what eDALICommand5 lets answer.</summary>
    public class cExceptionHandler5
    {
        public void CheckAnswerException(eDALICommand5 command, sDRSResult result, eExceptionType[] accept_exceptions) { cDALIHelper5.m_codec.CheckAnswerException(command, result, accept_exceptions); }
        public string GetExpectedRange(eDALICommand5 command) { return cDALIHelper5.m_codec.GetExpectedRange(command); }
    }

    /// <summary>Checks an answer against what eDALICommand6 lets answer.</summary>
    public class cExceptionHandler6
    {
        public void CheckAnswerException(eDALICommand6 command, sDRSResult result, eExceptionType[] accept_exceptions) { cDALIHelper6.m_codec.CheckAnswerException(command, result, accept_exceptions); }
        public string GetExpectedRange(eDALICommand6 command) { return cDALIHelper6.m_codec.GetExpectedRange(command); }
    }

    /// <summary>Checks an answer against what eDALICommand7 lets answer.</summary>
    public class cExceptionHandler7
    {
        public void CheckAnswerException(eDALICommand7 command, sDRSResult result, eExceptionType[] accept_exceptions) { cDALIHelper7.m_codec.CheckAnswerException(command, result, accept_exceptions); }
        public string GetExpectedRange(eDALICommand7 command) { return cDALIHelper7.m_codec.GetExpectedRange(command); }
    }
}

using System;
using System.Collections.Generic;

namespace ProbitAPI.Global
{
    public static partial class Defines
    {
    /// <summary>
    /// Received callback delegate
    /// </summary>
    public delegate void dProbitReceive(eProbitAnswerResult result, List<Object> parameters);
}
}

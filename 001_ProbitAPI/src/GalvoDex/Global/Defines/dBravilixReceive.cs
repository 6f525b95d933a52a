using System;
using System.Collections.Generic;

namespace GalvoDex.Global.Defines
{
    /// <summary>
    /// Received callback delegate
    /// </summary>
    public delegate void dBravilixReceive(eBravilixAnswerResult result, List<Object> parameters);
}

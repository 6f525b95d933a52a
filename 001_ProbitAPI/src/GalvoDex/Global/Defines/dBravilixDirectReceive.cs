using System;
using System.Collections.Generic;

namespace ProbitAPI.Global
{
    public static partial class Defines
    {
    /// <summary>
    /// Bravilix Direct receive delegate 
    /// </summary>
    public delegate void dProbitDirectReceive(Byte new_byte, List<Byte> frame_data);
}
}

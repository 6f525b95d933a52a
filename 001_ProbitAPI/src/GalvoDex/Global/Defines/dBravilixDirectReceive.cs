using System;
using System.Collections.Generic;

namespace GalvoDex.Global.Defines
{
    /// <summary>
    /// Bravilix Direct receive delegate 
    /// </summary>
    public delegate void dBravilixDirectReceive(Byte new_byte, List<Byte> frame_data);
}

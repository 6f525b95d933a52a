/*
 * Carries the outcome of one KNX read as a value, a validity flag and raw byte blocks, all reset
 * by Init, which the constructor calls and which can be called again to reuse the object.
 */
using System;
using System.Collections.Generic;

namespace InterfacesKNX
{
    public class cKNXResultTestsequences
    {
        public Int64 value;
        public Boolean valid;
        public List<Byte[]> data;

        public cKNXResultTestsequences()
            : base()
        {
            this.Init();
        }

        public void Init()
        {
            this.value = 0;
            this.valid = false;

            // The existing list instance is kept for anyone holding it, while its storage is
            // released.
            if (this.data != null)
            {
                this.data.Clear();
                this.data.TrimExcess();
            }
            else
            {
                this.data = new List<byte[]>();
            }
        }
    }
}

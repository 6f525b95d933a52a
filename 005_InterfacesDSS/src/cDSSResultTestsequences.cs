/*
 * Holds one read-back result, its value, optional parameter list and validity; Init resets it to
 * empty and invalid.
 */
using System.Collections.Generic;

namespace InterfacesDSS
{
  public class cDSSResultTestsequences
  {
    public int value;
    public List<int> parameters;
    public bool valid;

    public cDSSResultTestsequences()
    {
      Init();
    }

    public void Init()
    {
      value = 0;
      parameters = null;
      valid = false;
    }
  }
}

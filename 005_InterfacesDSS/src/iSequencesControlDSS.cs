/*
 * Declares how test sequences set and read stack variables on one ballast, chosen by
 * ballast_number. Overloads are told apart by the enum type of variable_id and by the width of the
 * value. The Get overloads hand their value back through a shared result object.
 */
using ProbitConstants.Probit.DSSDefines;

namespace InterfacesDSS
{
  // Interface class for control of dali2 testsequences
  public interface iSequencesControlDSS
  {
    /// <summary>
    /// The byte and ushort overloads of the same enum type differ only in the width of the value
    /// passed.
    /// </summary>
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, byte variable_value);
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, ushort variable_value);
    /// <summary>
    /// The only overload with an extra index, used together with a ushort value.
    /// </summary>
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, ushort variable_value, byte index);
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_201 variable_id, byte variable_value);
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_202 variable_id, byte variable_value);
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_202 variable_id, ushort variable_value);
    bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_209 variable_id, byte variable_value);
    /// <summary>
    /// result is passed by ref so the caller reads value and valid from it after the call.
    /// </summary>
    bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, ref cDSSResultTestsequences result);
    bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_201 variable_id, ref cDSSResultTestsequences result);
    bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_202 variable_id, ref cDSSResultTestsequences result);
    bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_209 variable_id, ref cDSSResultTestsequences result);
  }
}

/*
 * Keeps the manual control window's size and four boolean mode flags and moves them to and from a
 * configuration file. The constructor builds the key array and applies defaults. LoadSetting reads
 * each value by key, and StoreSetting writes each value and then calls WriteCache. Unlike the
 * bitscope settings, loaded values are not corrected afterwards.
 */
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
  class cManualControlSetting
  {
    /// <summary>
    /// The order of these members is the index order of m_parameter_name, so a new setting needs an
    /// entry in both at the same position.
    /// </summary>
    enum eParameter
    {
      width,
      height,
      power_animation,
      edition2mode,
      multi_master_transmitter_mode,
      dc_mode,
    };

    /// <summary>
    /// This is built per instance in the constructor, and the key at each index belongs to the
    /// eParameter member with that value.
    /// </summary>
    string[] m_parameter_name;

    public int m_width;
    public int m_height;
    public bool m_show_power_animation;
    public bool m_edition2_mode;
    public bool m_multi_master_transmitter_mode;
    public bool m_dc_mode;
    

    public cManualControlSetting()
    {
      m_parameter_name = new string[]
      {
        "width",
        "height",
        "power_animation",
        "edition2mode",
        "multi_master_transmitter_mode",
        "dc_mode"
      };

      LoadDefaultSetting();
    }

    public void LoadDefaultSetting()
    {
      // initialize setting variables
      m_width = 320;
      m_height = 240;

      m_show_power_animation = true;
      m_edition2_mode = true;
      m_multi_master_transmitter_mode = false;
      m_dc_mode = false;
    }

    public bool LoadSetting(string file)
    {
      bool ret = true;
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);

      // Each read runs even when an earlier one fails, because & does not short-circuit; the
      // result is true only if all six reads returned true.
      return ret
        &cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.width], ref m_width)
        & cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.height], ref m_height)
        & cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.power_animation], ref m_show_power_animation)
        & cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.edition2mode], ref m_edition2_mode)
        & cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.multi_master_transmitter_mode], ref m_multi_master_transmitter_mode)
        & cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.dc_mode], ref m_dc_mode)
      ;

    }

    public bool StoreSetting(string file)
    {
      bool ret = true;
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);

      // WriteCache comes last in the chain, so it runs after all six writes, whatever those writes
      // return.
      return ret
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.width], m_width)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.height], m_height)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.power_animation], m_show_power_animation)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.edition2mode], m_edition2_mode)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.multi_master_transmitter_mode], m_multi_master_transmitter_mode)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.dc_mode], m_dc_mode)
        & cfg_handler.WriteCache()
      ;
    }
  }
}

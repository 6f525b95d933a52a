/*
 * Keeps the bitscope view's six settings (size, highlight mode, line count and time format) and
 * moves them to and from a configuration file. The constructor fills the fields with defaults.
 * LoadSetting then overwrites them from the file and corrects inconsistent values, and
 * StoreSetting writes all six and flushes the handler's cache. Each key is found by casting an
 * eParameter value to an index into the m_parameter_name array.
 */
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
  class cBitscopeSetting
  {
    /// <summary>
    /// Each member's position must match the key at the same index in m_parameter_name; reordering
    /// either one without the other pairs a field with the wrong key.
    /// </summary>
    enum eParameter
    {
      width,
      height,
      highlight_frame,
      highlight_bit,
      num_lines,
      show_time_format
    };

    static string[] m_parameter_name =
    {
      "width",
      "height",
      "hl_frame",
      "hl_bit",
      "num_lines",
      "show_time_format"
    };

    public int m_width;
    public int m_height;
    public bool m_highlight_frame;
    public bool m_highlight_bit;
    public int m_num_lines;
    public string m_show_time_format;

    public cBitscopeSetting()
    {
      LoadDefaultSetting();
    }

    public void LoadDefaultSetting()
    {
      // initialize setting variables
      m_width = 480;
      m_height = 116;
      m_highlight_frame = true;
      m_highlight_bit = false;
      m_num_lines = 1;
      m_show_time_format = "HH:mm:ss.fff";
    }

    /// <summary>
    /// The non-short-circuit &amp; makes every ReadVariable run even after an earlier one returns
    /// false, so one missing key doesn't stop the rest from loading.
    /// </summary>
    public bool LoadSetting(string file)
    {
      bool ret = true;
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);

      bool success = ret
        & cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.width], ref m_width)
        & cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.height], ref m_height)
        & cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.highlight_frame], ref m_highlight_frame)
        & cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.highlight_bit], ref m_highlight_bit)
        & cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.num_lines], ref m_num_lines)
        & cfg_handler.ReadVariable<string>(m_parameter_name[(int)eParameter.show_time_format], ref m_show_time_format);

      // Frame and bit highlighting are kept mutually exclusive, and frame wins: a file with
      // hl_frame=true and hl_bit=true loads as true/false.
      if (m_highlight_frame && m_highlight_bit)
        m_highlight_bit = false;

      // A line count below one is raised to one, so num_lines=0 or -3 both load as 1; this
      // correction does not change the returned result.
      if (m_num_lines < 1)
        m_num_lines = 1;

      return success;
    }

    public bool StoreSetting(string file)
    {
      bool ret = true;
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);

      // The & operator means WriteCache is still called when one of the writes returns false, and
      // the result is true only if every write and the cache write succeeded.
      bool success = ret
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.width], m_width)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.height], m_height)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.highlight_frame], m_highlight_frame)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.highlight_bit], m_highlight_bit)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.num_lines], m_num_lines)
        & cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.show_time_format], m_show_time_format)
        & cfg_handler.WriteCache();

      return success;
    }
  }
}

/*
 * Keeps the navigator window's layout, folder, sort order and three column widths, and moves them
 * to and from a configuration file. The constructor allocates the column width array and then
 * applies defaults. LoadSetting reads each key and accumulates the results with &=. The sort order
 * is stored as a number and turned back into eSortBy through cEnum. StoreSetting writes every
 * value and finishes with WriteCache.
 */
using SupportLibrary.ConfigurationHandler;
using SupportLibrary.Enum;

namespace ProbitBench
{
  class cNavigatorSettings
  {
    enum eParameter
    {
      width,
      height,
      split_width,
      auto_snap_enable,
      folder_path,
      sort_by,
      column_width
    };

    /// <summary>
    /// Indexed by casting eParameter, so positions here must match the enum order.
    /// </summary>
    static string[] m_parameter_name =
    {
      "width",
      "height",
      "split_width",
      "auto_snap",
      "folder_path",
      "sort_by",
      "column_width"
    };

    internal enum eSortBy
    {
      NOT_SORTED,
      NAME_ASC,
      NAME_DESC,
      SIZE_ASC,
      SIZE_DESC,
      RESULT_ASC,
      RESULT_DESC
    };

    public int m_width;
    public int m_height;
    public int m_split_width;
    public bool m_auto_snap_enable;
    public string m_folder_path;
    public eSortBy m_sort_by;
    public int[] m_column_width;

    public cNavigatorSettings()
    {
      // The array must exist before LoadDefaultSetting runs, because that method writes into its
      // three slots instead of creating it.
      m_column_width = new int[3];

      LoadDefaultSetting();
    }

    public void LoadDefaultSetting()
    {
      // initialize setting variables
      m_width = 480;
      m_height = 320;
      m_split_width = 420;
      m_auto_snap_enable = false;
      m_folder_path = cGlobalApplication.NAVIGATOR_LOG_PATH;
      m_sort_by = eSortBy.NAME_ASC;

      // The defaults copy the first three entries of cNavigator's minimum column widths into the
      // array.
      for (int i = 0; i < 3; i++)
      {
        m_column_width[i] = ProbitBench.Navigator.cNavigator.YOUR_PC__MINIMUM_COLUMN_WIDTH[i];
      }
    }

    public bool LoadSetting(string file)
    {
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);
      bool ret = true;

      ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.width], ref m_width);
      ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.height], ref m_height);
      ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.split_width], ref m_split_width);

      ret &= cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.auto_snap_enable], ref m_auto_snap_enable);
      ret &= cfg_handler.ReadVariable<string>(m_parameter_name[(int)eParameter.folder_path], ref m_folder_path);

      // The sort order goes through a local int because the file holds its numeric value, written
      // by cEnum.GetValue in StoreSetting.
      int sort_int = -1;
      ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.sort_by], ref sort_int);
      // Unlike the other fields, m_sort_by is always reassigned here, even when the read above
      // fails; cEnum.GetEnum receives the read value, which starts at -1, and NOT_SORTED as its
      // second argument.
      m_sort_by = cEnum.GetEnum<eSortBy>(sort_int, eSortBy.NOT_SORTED);

      // Column widths use one numbered key each: column_width0, column_width1 and column_width2.
      for (int i = 0; i < 3; i++)
      {
        ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.column_width] + i.ToString(), ref m_column_width[i]);
      }

      return ret;
    }

    public bool StoreSetting(string file)
    {
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);
      bool ret = true;

      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.width], m_width);
      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.height], m_height);
      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.split_width], m_split_width);

      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.auto_snap_enable], m_auto_snap_enable);
      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.folder_path], m_folder_path);
      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.sort_by], SupportLibrary.Enum.cEnum.GetValue(m_sort_by));

      for (int i = 0; i < 3; i++)
      {
        ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.column_width] + i.ToString(), m_column_width[i]);
      }

      // The cache write comes after all the variable writes, and its result is combined with
      // theirs.
      ret &= cfg_handler.WriteCache();

      return ret;
    }
  }
}

/*
 * Keeps the simulator window's size, the positions and visibility of 80 blobs, and a
 * variable-length list of selected types with a column width for each. LoadSetting reads fixed
 * indexed keys for the blobs. It then walks selected_types[0], [1] and onward until an index
 * yields neither an int nor a Type, and it adds each type and its width together so the two lists
 * stay the same length. StoreSetting calls Clear on the handler, writes everything and flushes the
 * cache.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.ConfigurationHandler;
using System.Drawing;

namespace ProbitBench
{
  class cSimulatorSettings
  {
    enum eParameter
    {
      width,
      height,
      blob_location,
      blob_visibility,
      name_column_width,
      visible_column_width,
      selected_types,
      selected_types_column_width
    };

    string[] m_parameter_name;

    public int m_width;
    public int m_height;
    /// <summary>
    /// Both blob arrays have 80 slots, and the load, store and default loops all use the length of
    /// m_blob_location, so the two arrays must keep the same size.
    /// </summary>
    public Point[] m_blob_location = new Point[80];
    public bool[] m_blob_visibility = new bool[80];

    /// <summary>
    /// Each entry is either a boxed int or a Type, depending on which read succeeded in
    /// LoadSetting.
    /// </summary>
    public List<object> m_selected_types = new List<object>();
    public List<int> m_selected_types_column_width = new List<int>();
    

    public cSimulatorSettings()
    {
      m_parameter_name = new string[]
      {
        "width",
        "height",
        "blob_location",
        "blob_visibility",
        "name_column_width",
        "visible_column_width",
        "selected_types",
        "selected_types_column_width"
      };

      LoadDefaultSetting();
    }

    public void LoadDefaultSetting()
    {
      // initialize setting variables
      m_width = 480;
      m_height = 320;

      // Point is a struct, but assigning X and Y through the array index changes the stored
      // element itself.
      for (int i = 0; i < m_blob_location.Length; i++)
      {
        m_blob_location[i].X = 0;
        m_blob_location[i].Y = 0;
        m_blob_visibility[i] = false;
      }

      m_selected_types.Clear();
      m_selected_types_column_width.Clear();
    }

    public bool LoadSetting(string file)
    {
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);
      bool ret = true;

      ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.width], ref m_width);
      ret &= cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.height], ref m_height);

      for (int i = 0; i < m_blob_location.Length; i++)
      {
        // Blob keys use the form blob_location[0] through blob_location[79], and the same form for
        // blob_visibility.
        ret &= cfg_handler.ReadVariable(m_parameter_name[(int)eParameter.blob_location] + "[" + i.ToString() + "]", ref m_blob_location[i]);
        ret &= cfg_handler.ReadVariable<bool>(m_parameter_name[(int)eParameter.blob_visibility] + "[" + i.ToString() + "]", ref m_blob_visibility[i]);
      }

      m_selected_types.Clear();
      m_selected_types_column_width.Clear();
      int c = 0;
      bool val_ok = true;
      // Reading stops at the first index where neither read succeeds. For example,
      // selected_types[0] and [1] present and [2] missing loads two types, and the loop ends with
      // c at 3. These reads do not affect the returned result.
      while (val_ok == true)
      {
        object cur_val = null;
        val_ok = false;

        int iVal = -1;
        Type tVal = null;

        // try to get an integer
        if (cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.selected_types] + "[" + c.ToString() + "]", ref iVal))
        {
          cur_val = iVal;
          val_ok = true;
        }
        // try to get an enumeration type from the ProbitConstants assembly
        else if (cfg_handler.ReadVariable<Type>(m_parameter_name[(int)eParameter.selected_types] + "[" + c.ToString() + "]", ref tVal, "ProbitConstants"))
        {
          cur_val = tVal;
          val_ok = true;
        }

        // The width starts at -1 and is read whether or not a type was found, but it is kept only
        // when a type was added, so it stays paired with that type.
        int width = -1;
        // try to read the column width
        cfg_handler.ReadVariable<int>(m_parameter_name[(int)eParameter.selected_types_column_width] + "[" + c.ToString() + "]", ref width);

        // if we have a valid value we will add the data
        if (val_ok == true && cur_val != null)
        {
          m_selected_types.Add(cur_val);
          m_selected_types_column_width.Add(width);
        }

        c++;
      }

      return ret;
    }

    public bool StoreSetting(string file)
    {
      cConfigurationHandler2 cfg_handler = new cConfigurationHandler2(file, true);
      // The handler is cleared before writing. LoadSetting reads selected_types[c] until the first
      // index that fails, so an entry from a longer earlier list still present at a higher index
      // would be loaded back as an extra type.
      cfg_handler.Clear();
      
      bool ret = true;

      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.width], m_width);
      ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.height], m_height);

      for (int i = 0; i < m_blob_location.Length; i++)
      {
        ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.blob_location] + "[" + i.ToString() + "]", m_blob_location[i]);
        ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.blob_visibility] + "[" + i.ToString() + "]", m_blob_visibility[i]);
      }

      for (int i = 0; i < m_selected_types.Count; i++)
      {
        ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.selected_types] + "[" + i.ToString() + "]", m_selected_types[i]);
      }

      // Widths are written by their own loop over their own count; after LoadSetting, that count
      // equals the number of selected types.
      for (int i = 0; i < m_selected_types_column_width.Count; i++)
      {
        ret &= cfg_handler.WriteVariable(m_parameter_name[(int)eParameter.selected_types_column_width] + "[" + i.ToString() + "]", m_selected_types_column_width[i]);
      }

      ret &= cfg_handler.WriteCache();

      return ret;
    }
  }
}

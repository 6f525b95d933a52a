using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
  /// <summary>
  /// Wraps one named extended-colour property of several gears, so a property grid can show a
  /// single shared value and write an edit back to every gear in the list.
  /// </summary>
  internal class cPropertyGridExtendedColourInfoObject
  {
    // attributes 
    private string m_property_name;                       // the base property name of all gear properties
    private List<cGearPropertyAccessClass> m_gear_access_list; // the gear access objects
    // methods 

    // constructor 
    public cPropertyGridExtendedColourInfoObject(string property_name, List<cGearPropertyAccessClass> gear_access_list)
    {
      m_property_name = property_name;
      // The list is kept by reference, so gears added to or removed from it later are seen on the
      // next read or write.
      m_gear_access_list = gear_access_list;
    }

    // composes the value string from all values in the list of the property (all gears log to same group)
    // returns value as string 
    public override string ToString()
    {
      return GetString(m_property_name, m_gear_access_list);
    }

    // composes the value of the property from all gears in the list
    // ref bool multiple values is set to true if not all values in the gear list are equal
    // returns an object or null if multiple values are different
    public ProbitConstants.Probit.Defines.cExtendedColourInfo GetProperty(ref bool multiple_values)
    {
      return (ProbitConstants.Probit.Defines.cExtendedColourInfo) GetValue(ref multiple_values, m_property_name, m_gear_access_list);
    }

    // sets the passed value to ALL gears 
    // takes the value as parameter 
    public void SetProperty(ProbitConstants.Probit.Defines.cExtendedColourInfo v)
    {
      SetValue(v, m_property_name, m_gear_access_list);
    }

    // gets a copy of this property info object
    // returns new cPropertyGridExtendedColourInfoObject
    public cPropertyGridExtendedColourInfoObject GetCopy()
    {
      // The copy shares the same list and name. Returning a new instance lets the grid see a
      // changed value after an edit, while reads and writes still reach the same gears.
      return new cPropertyGridExtendedColourInfoObject(m_property_name, m_gear_access_list);
    }

    // checks if the 2 objects are equal
    // returns true if a==b
    private static bool IsEqual(object a, object b)
    {
      return ProbitConstants.Probit.Defines.cExtendedColourInfo.IsEqual((ProbitConstants.Probit.Defines.cExtendedColourInfo)a, (ProbitConstants.Probit.Defines.cExtendedColourInfo)b);
    }

    // get a string representation of the object
    // returns string value representation
    private static string GetValueString(object v)
    {
      if (v.GetType() == typeof(ProbitConstants.Probit.Defines.cExtendedColourInfo))
      {
        if (v == null)
          return "n.a.";

        return ((ProbitConstants.Probit.Defines.cExtendedColourInfo)v).ToString();
      }

      return "n.a.";
    }

    // gets an object representation out of the input parameter, can return null if the given type is not the object type 
    // takes object as param
    // returns object of the extended colour info type 
    private static object GetValueObject(object v)
    {
      // Text typed into the grid arrives as a string. It is turned into null here, so SetValue
      // ignores it and no gear is changed.
      if (v.GetType() == typeof(string))
        return null;
      // The exact type is compared, so an instance of a derived type also yields null and is not
      // written.
      if (v.GetType() == typeof(ProbitConstants.Probit.Defines.cExtendedColourInfo))
      {
        return (ProbitConstants.Probit.Defines.cExtendedColourInfo)v;
      }

      return null;
    }

    // static helper methods to get a general colour info representation (named property) to devices out of a list, set it or get a string representation
    // returns string value representation of all values in the list 
    public static string GetString(string property_name, List<cGearPropertyAccessClass> gear_access_list)
    {
      bool multiple_values = false;
      object v = GetValue(ref multiple_values, property_name, gear_access_list);
      // Three outcomes: the shared value's text, "..." when gears differ, and "-" when there is no
      // list, no gear, or no value.
      if (v != null)
        return GetValueString(v);

      if (v == null)
      {
        if (multiple_values)
          return "...";
      }

      return "-";
    }

    // static helper methods to get a general colour info representation (named property) to devices out of a list, set it or get a string representation
    // ref multiple_values is set to true if not all values in the list are equal 
    // returns object or null if multiple values are different 
    public static object GetValue(ref bool multiple_values, string property_name, List<cGearPropertyAccessClass> gear_access_list)
    {
      // Reset first, so a caller reusing the flag never keeps a stale true from an earlier call.
      multiple_values = false;
      if (gear_access_list != null && gear_access_list.Count > 0)
      {
        object v = null;
        // The first gear is the reference value. If it is null, v stays null and the other gears
        // are compared against null.
        if (gear_access_list[0] != null)
          v = GetProperty(property_name, gear_access_list[0]);

        // The loop also visits the first gear and compares it with itself. Null entries are
        // skipped, so a list holding only nulls returns null with multiple_values false.
        foreach (cGearPropertyAccessClass gf in gear_access_list)
        {
          if (gf != null)
          {
            if (!IsEqual(GetProperty(property_name, gf), v))
            {
              multiple_values = true;
              // Stops at the first difference. Null plus multiple_values true is how the grid
              // tells "gears differ" from "no value".
              return null;
            }
          }
        }

        return v;
      }

      // A null or empty list gives null with multiple_values false, which GetString shows as "-".
      return null;
    }

    // static helper methods to get a general colour info representation (named property) to devices out of a list, set it or get a string representation
    // takes the value, property name and the reference to the gear list as input paramter
    // returns nothing 
    public static void SetValue(object v, string property_name, List<cGearPropertyAccessClass> gear_access_list)
    {
      if (gear_access_list != null)
      {
        // The value is checked once before the loop, so an unusable value leaves every gear
        // unchanged rather than only some of them.
        object o = GetValueObject(v);
        if (o == null)
          return;

        foreach (cGearPropertyAccessClass gf in gear_access_list)
        {
          // Each gear receives the same object. Null entries are skipped inside SetProperty.
          SetProperty(o, property_name, gf);
        }
      }
    }

    private static object GetProperty(string property_name, cGearPropertyAccessClass gf)
    {
      if (gf != null)
      {
        // Reads the property by its name through reflection, so property_name must match a
        // property on the gear access class exactly.
        return cReflection.GetProperty(property_name, gf, null);
      }
      return null;
    }

    private static void SetProperty(object value, string property_name, cGearPropertyAccessClass gf)
    {
      if (gf != null)
      {
        // Writes by name through reflection. The value must be assignable to the gear's property
        // type.
        cReflection.SetProperty(property_name, value, gf, null);
      }
    }
  }

  // COLOUR EDITOR without mask
  class ColourInfoWithoutMaskEditor : UITypeEditor
  {
    /// <summary>
    /// Modal makes the grid show a "..." button that opens the colour dialog.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
    {
      IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
      cPropertyGridColourInfoObject cio = value as cPropertyGridColourInfoObject;

      if (edSvc != null && cio != null)
      {
        // False opens the colour form without the mask; the editors below pass true for the masked
        // variant.
        using(cColourInfoEditorForm c = new cColourInfoEditorForm (false ))
        {
          // set the current colour in the Form
          bool multiple_values = false; 
          // When the gears differ, the form receives null as the starting colour.
          c.SetColour(cio.GetProperty(ref multiple_values));
    
          // show the dialog 
          if (edSvc.ShowDialog(c) == DialogResult.OK)
          {
            // get the new colour from the Form and store it in cio which is reflected in the object containing the property 
            ProbitConstants.Probit.Defines.cColourInfo colour = c.GetColour();

            // A null colour from the form leaves all gears as they were, even after OK.
            if (colour != null)
            {
              cio.SetProperty(colour);    
            }
          }
        }
      }

      // A value of another type goes back unchanged, so the grid keeps what it had.
      if (cio == null)
        return value;

      // make a copy of value that reflects the new colour set 
      return cio.GetCopy();
    }
  }

  // COLOUR EDITOR with mask
  class ColourInfoEditor : UITypeEditor 
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
    {
      IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
      cPropertyGridColourInfoObject cio = value as cPropertyGridColourInfoObject;

      if (edSvc != null && cio != null)
      {
        using(cColourInfoEditorForm c = new cColourInfoEditorForm (true ))
        {
          // set the current colour in the Form
          bool multiple_values = false; 
          c.SetColour(cio.GetProperty(ref multiple_values));
    
          // show the dialog 
          if (edSvc.ShowDialog(c) == DialogResult.OK)
          {
            // get the new colour from the Form and store it in cio which is reflected in the object containing the property 
            ProbitConstants.Probit.Defines.cColourInfo colour = c.GetColour();

            if (colour != null)
            {
              cio.SetProperty(colour);    
            }
          }
        }
      }

      if (cio == null)
        return value;

      // make a copy of value that reflects the new colour set 
      return cio.GetCopy();
    }
  }

  // EXTENDED COLOUR EDITOR without mask
  class ExtendedColourInfoWithoutMaskEditor : UITypeEditor 
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
    {
      IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
      cPropertyGridExtendedColourInfoObject cio = value as cPropertyGridExtendedColourInfoObject;

      if (edSvc != null && cio != null)
      {
        using(cColourInfoEditorForm c = new cColourInfoEditorForm (false ))
        {
          // set the current colour in the Form
          bool multiple_values = false; 
          // Same flow as the colour editors, but using the extended colour getters and setters of
          // the form.
          c.SetExtColour(cio.GetProperty(ref multiple_values));
    
          // show the dialog 
          if (edSvc.ShowDialog(c) == DialogResult.OK)
          {
            // get the new colour from the Form and store it in cio which is reflected in the object containing the property 
            ProbitConstants.Probit.Defines.cExtendedColourInfo colour = c.GetExtColour();

            if (colour != null)
            {
              cio.SetProperty(colour);    
            }
          }
        }
      }

      // A value of another type goes back unchanged, so the grid keeps what it had.
      if (cio == null)
        return value;

      // make a copy of value that reflects the new colour set 
      return cio.GetCopy();
    }
  }

  // EXTENDED COLOUR EDITOR with mask
  class ExtendedColourInfoEditor : UITypeEditor 
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
    {
      IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
      cPropertyGridExtendedColourInfoObject cio = value as cPropertyGridExtendedColourInfoObject;

      if (edSvc != null && cio != null)
      {
        using(cColourInfoEditorForm c = new cColourInfoEditorForm (true ))
        {
          // set the current colour in the Form
          bool multiple_values = false; 
          // The masked extended form starts from the shared value, or from null when the gears
          // differ.
          c.SetExtColour(cio.GetProperty(ref multiple_values));
    
          // show the dialog 
          if (edSvc.ShowDialog(c) == DialogResult.OK)
          {
            // get the new colour from the Form and store it in cio which is reflected in the object containing the property 
            ProbitConstants.Probit.Defines.cExtendedColourInfo colour = c.GetExtColour();

            if (colour != null)
            {
              cio.SetProperty(colour);    
            }
          }
        }
      }

      if (cio == null)
        return value;

      // make a copy of value that reflects the new colour set 
      return cio.GetCopy();
    }
  }

  // bank 0 and bank 1 memory values
  class cMemoryBanks
  {
    /// <summary>
    /// All fields are nullable, so a value can be absent. Each bank has its own checksum flag,
    /// shared segment start and 32 memory bytes.
    /// </summary>
    public Nullable<bool> m_calculate_checksum_bank0;       // calculates the cheksum of bank 0 
    public Nullable<bool> m_calculate_checksum_bank1;       // calculates the cheksum of bank 1
    public Nullable<bool> m_calculate_checksum_bankx;       // calculates the cheksum of bank x
    public Nullable<byte> m_bank0_shared_segment_start;
    public Nullable<byte> m_bank1_shared_segment_start;
    public Nullable<byte> m_bankx_shared_segment_start;
    /// <summary>
    /// Array elements start as null and stay null until Init(true), Reset or Merge sets them.
    /// </summary>
    public Nullable<byte>[] m_bank0_memory_value = new Nullable<byte>[32]; 
    public Nullable<byte>[] m_bank1_memory_value = new Nullable<byte>[32];
    public Nullable<byte>[] m_bankx_memory_value = new Nullable<byte>[32];

    // normal init functions with all values set to 0
    public void Init(bool reset_values)
    {
      // nothing to reset 
      if (!reset_values)
        return; 

      // Unlike Reset, this runs only when reset_values is true. Init(false) keeps the current
      // values, including nulls.
      m_calculate_checksum_bank0 = false;
      m_calculate_checksum_bank1 = false;
      m_calculate_checksum_bankx = false;
      m_bank0_shared_segment_start = 0;
      m_bank1_shared_segment_start = 0;
      m_bankx_shared_segment_start = 0;
      for (int i = 0; i < 32; i++)
        m_bank0_memory_value[i] = 0;
      for (int i = 0; i < 32; i++)
        m_bank1_memory_value[i] = 0;
      for (int i = 0; i < 32; i++)
        m_bankx_memory_value[i] = 0;
    }

    // normal init functions with all values set to 0
    public void Reset()
    {
      m_calculate_checksum_bank0 = false;
      m_calculate_checksum_bank1 = false;
      m_calculate_checksum_bankx = false;
      m_bank0_shared_segment_start = 0;
      m_bank1_shared_segment_start = 0;
      m_bankx_shared_segment_start = 0;
      for (int i = 0; i < 32; i++)
        m_bank0_memory_value[i] = 0;
      for (int i = 0; i < 32; i++)
        m_bank1_memory_value[i] = 0;
      for (int i = 0; i < 32; i++)
        m_bankx_memory_value[i] = 0;
    }

    // gets a copy of the object 
    internal cMemoryBanks GetCopy()
    {
      // create copy
      cMemoryBanks object_copy = new cMemoryBanks();

      // copy
      object_copy.m_calculate_checksum_bank0 = m_calculate_checksum_bank0; 
      object_copy.m_calculate_checksum_bank1 = m_calculate_checksum_bank1; 
      object_copy.m_calculate_checksum_bankx = m_calculate_checksum_bankx; 
      object_copy.m_bank0_shared_segment_start = m_bank0_shared_segment_start; 
      object_copy.m_bank1_shared_segment_start = m_bank1_shared_segment_start; 
      object_copy.m_bankx_shared_segment_start = m_bankx_shared_segment_start; 
      for (int i = 0; i < 32; i++)
        object_copy.m_bank0_memory_value[i] = m_bank0_memory_value[i];
      for (int i = 0; i < 32; i++)
        object_copy.m_bank1_memory_value[i] = m_bank1_memory_value[i];
      for (int i = 0; i < 32; i++)
        object_copy.m_bankx_memory_value[i] = m_bankx_memory_value[i];

      return object_copy; 
    }

    // merges the input memory bank with this object
    internal void Merge(cMemoryBanks bank)
    {
      // replace equal in both
      if (bank != null)
      {
        // Every field and array element is merged on its own, with the same rule and the same
        // index in both objects. A null bank changes nothing.
        SupportLibrary.Safe.cSafe.ReplaceWith(ref m_calculate_checksum_bank0, bank.m_calculate_checksum_bank0, true); 
        SupportLibrary.Safe.cSafe.ReplaceWith(ref m_calculate_checksum_bank1, bank.m_calculate_checksum_bank1, true);
        SupportLibrary.Safe.cSafe.ReplaceWith(ref m_calculate_checksum_bankx, bank.m_calculate_checksum_bankx, true);
        SupportLibrary.Safe.cSafe.ReplaceWith(ref m_bank0_shared_segment_start, bank.m_bank0_shared_segment_start, true); 
        SupportLibrary.Safe.cSafe.ReplaceWith(ref m_bank1_shared_segment_start, bank.m_bank1_shared_segment_start, true); 
        SupportLibrary.Safe.cSafe.ReplaceWith(ref m_bankx_shared_segment_start, bank.m_bankx_shared_segment_start, true); 
        for (int i = 0; i < 32; i++)
          SupportLibrary.Safe.cSafe.ReplaceWith(ref m_bank0_memory_value[i], bank.m_bank0_memory_value[i], true); 
        for (int i = 0; i < 32; i++)
          SupportLibrary.Safe.cSafe.ReplaceWith(ref m_bank1_memory_value[i], bank.m_bank1_memory_value[i], true);
        for (int i = 0; i < 32; i++)
          SupportLibrary.Safe.cSafe.ReplaceWith(ref m_bankx_memory_value[i], bank.m_bankx_memory_value[i], true);
      }
    }
  }
  
  // shared memory segments
  class cSharedMemorySegments
  {
    /// <summary>
    /// Eight segments of 32 bytes each, indexed [segment, byte]. Every element starts as null.
    /// </summary>
    public Nullable<byte>[,] m_shared_memory_value = new Nullable<byte>[8, 32];

    // constructor and init functions 

    public cSharedMemorySegments(bool reset_values)
    {
      // With reset_values false, all elements stay null.
      Init(reset_values); 
    }

    /// <summary>
    /// Used only by GetCopy. It skips Init because every element is overwritten by the copy anyway.
    /// </summary>
    private cSharedMemorySegments()
    { }

    // normal init functions with all values set to 0
    public void Init(bool reset_values)
    {
      // nothing to reset 
      if (!reset_values)
        return;

      for (int j = 0; j < 8; j++)
        for (int i = 0; i < 32; i++)
          m_shared_memory_value[j, i] = (byte)0;
    }

    // normal init functions with all values set to 0
    public void Reset()
    {
      for (int j = 0; j < 8; j++)
        for (int i = 0; i < 32; i++)
          m_shared_memory_value[j, i] = (byte)0;
    }

    // gets a copy of the object 
    internal cSharedMemorySegments GetCopy()
    {
      // create copy
      cSharedMemorySegments object_copy = new cSharedMemorySegments();

      // copy
      for (int j = 0; j < 8; j++)
        for (int i = 0; i < 32; i++)
          object_copy.m_shared_memory_value[j, i] = this.m_shared_memory_value[j, i]; 

      return object_copy;
    }

    // merges the input memory bank with this object
    internal void Merge(cSharedMemorySegments shared_memory)
    {
      // replace equal in both
      if (shared_memory != null)
      {
        // The merge goes element by element, pairing the same segment and byte index in both
        // objects. A null argument changes nothing.
        for (int j = 0; j < 8; j++)
          for (int i = 0; i < 32; i++)
            SupportLibrary.Safe.cSafe.ReplaceWith(ref m_shared_memory_value[j, i], shared_memory.m_shared_memory_value[j, i], true);
      }
    }
  }

}

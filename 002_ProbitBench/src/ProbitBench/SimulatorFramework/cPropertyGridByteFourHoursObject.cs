/*
 * Shows and edits one byte property, read by name through reflection, across a list of gears for a
 * property grid. GetString asks GetValue for the value all gears share and formats it with
 * cDataGridCell.ConvertToValue and CONVERT_BYTE_TO_FOUR_HOURS, or returns a placeholder. SetValue
 * parses the edit and writes it to every gear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SupportLibrary.Reflection;
using PelvoLia.DataGridView;

namespace ProbitBench.SimulatorFramework
{
	class cPropertyGridByteFourHoursObject
	{
		private cPropertyGridByteFourHoursObject()
		{
			// this class is not intended to be instantiated, so close the constructor!
		}

		/// <summary>
		/// Unboxes both arguments as byte?, so two nulls compare equal and a null never equals a
		/// value; each argument must be a boxed byte or null for the casts to succeed.
		/// </summary>
		static private bool IsEqual(object a, object b)
		{
			if (((byte?)a) == ((byte?)b))
				return true;
			else
				return false;
		}


		static private string GetValueString(object v)
		{
			if (v.GetType() == typeof(byte?))
			{
				if (v != null)
				{
					return cDataGridCell.ConvertToValue(v, eConvertToValue.CONVERT_BYTE_TO_FOUR_HOURS).ToString();
				}
				else
				{
					return "n.a.";
				}
			}
			else if (v.GetType() == typeof(byte))
			{
				return cDataGridCell.ConvertToValue(v, eConvertToValue.CONVERT_BYTE_TO_FOUR_HOURS).ToString();
			}
			else
			{
				return "n.a.";
			}
		}


		/// <summary>
		/// Turns edited input into a byte? for SetValue. Text is read as the raw stored byte, with
		/// no step undoing the display conversion: "6" gives 6, while "-1" or "" make
		/// Convert.ToByte throw and give null.
		/// </summary>
		static private object GetValueObject(object v)
		{
			if (v.GetType() == typeof(string))
			{
				byte? x = null;
				try
				{
					x = Convert.ToByte((string)v);
				}
				catch
				{
					x = null;
				}

				return x;
			}
			else if (v.GetType() == typeof(byte?))
			{
				return (byte?)v;
			}
			else if (v.GetType() == typeof(byte))
			{
				return (byte?)v;
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// Gives "..." when gears disagree, and "-" for a null or empty list or a shared null
		/// value; for example, gear values 4, 9 give "...".
		/// </summary>
		static public string GetString(string property_name, List<cGearPropertyAccessClass> gear_access_list)
		{
			bool multiple_values = false;
			object v = GetValue(ref multiple_values, property_name, gear_access_list);
			if (v != null)
			{
				return GetValueString(v);
			}
			else
			{
				if (multiple_values)
				{
					return "...";
				}
				else
				{
					return "-";
				}
			}
		}


		static public object GetValue(ref bool multiple_values, string property_name, List<cGearPropertyAccessClass> gear_access_list)
		{
			multiple_values = false;

			if ((gear_access_list != null) && (gear_access_list.Count() > 0))
			{
				object first_value = null;

				// Get value of first gear:
				{
					cGearPropertyAccessClass gf = gear_access_list[0];
					// A null first entry leaves first_value null, so any later gear that holds a
					// value counts as a mismatch.
					if (gf != null)
					{
						first_value = GetProperty(property_name, gf);
					}
				}

				// compare other gears with first value:
				foreach (cGearPropertyAccessClass gf in gear_access_list)
				{
					// The loop starts at index 0 again and skips null entries; the first mismatch
					// sets multiple_values and returns null at once.
					if (gf != null)
					{
						if (IsEqual(GetProperty(property_name, gf), first_value) == false)
						{
							multiple_values = true;
							return null;
						}
					}
				}

				// all gear had same value:
				return first_value;
			}
			else
			{ 
				return null;
			}
		}
		

		/// <summary>
		/// A null list or rejected input leaves every gear unchanged; otherwise each non-null gear
		/// is written in list order.
		/// </summary>
		static public void SetValue(object v, string property_name, List<cGearPropertyAccessClass> gear_access_list)
		{
			if (gear_access_list != null)
			{ 
				object object_value = GetValueObject(v);
				if (object_value != null)
				{
					foreach (cGearPropertyAccessClass gf in gear_access_list) // set all gears:
					{
						SetProperty(object_value, property_name, gf);
					}
				}
			}
		}


		static private object GetProperty(string property_name, cGearPropertyAccessClass gf)
		{
			if (gf != null)
			{
				return cReflection.GetProperty(property_name, gf);
			}
			else
			{
				return null;
			}
		}


		static private void SetProperty(object value, string property_name, cGearPropertyAccessClass gf)
		{
			if (gf != null)
			{ 
				cReflection.SetProperty(property_name, value, gf);
			}
		}
	}
}

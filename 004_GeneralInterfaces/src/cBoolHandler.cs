	/*
	 * Converts between bool or nullable bool and the tri-state enums eQool, eBoolNoChange and
	 * eBoolDefault. A present value maps to TRUE or FALSE, while a null maps to DEFAULT or
	 * NO_CHANGE depending on the method called. The From methods map TRUE and FALSE back to true
	 * and false and every other member to null.
	 */
	using System;

	namespace GeneralInterfaces
	{
		public static class cBoolHandler
		{
			public static eQool ToQool(bool b)
			{
				if (b == true)
				{
					return (eQool.TRUE);
				}
				return (eQool.FALSE);
			}
			/// <summary>
			/// ToQoolDefault and ToQoolNoChange differ only in what a missing value becomes.
			/// </summary>
			public static eQool ToQoolDefault(Nullable<bool> b)
			{
				if (b.HasValue == true)
				{
					if (b == true)
					{
						return (eQool.TRUE);
					}
					else
					{
						return (eQool.FALSE);
					}
				}
				else
				{
					return (eQool.DEFAULT);
				}
			}
			public static eQool ToQoolNoChange(Nullable<bool> b)
			{
				if (b.HasValue == true)
				{
					if (b == true)
					{
						return (eQool.TRUE);
					}
					else
					{
						return (eQool.FALSE);
					}
				}
				else
				{
					return (eQool.NO_CHANGE);
				}
			}
			public static Nullable<bool> FromQool(eQool b)
			{
				if (b == eQool.FALSE)
				{
					return (false);
				}
				if (b == eQool.TRUE)
				{
					return (true);
				}
				return (null);
			}
			public static eBoolNoChange ToBoolNoChange(Nullable<bool> b)
			{
				if (b.HasValue == true)
				{
					if (b == true)
					{
						return (eBoolNoChange.TRUE);
					}
					else
					{
						return (eBoolNoChange.FALSE);
					}
				}
				else
				{
					return (eBoolNoChange.NO_CHANGE);
				}
			}
			public static Nullable<bool> FromBoolNoChange(eBoolNoChange b)
			{
				if (b == eBoolNoChange.FALSE)
				{
					return (false);
				}
				if (b == eBoolNoChange.TRUE)
				{
					return (true);
				}
				return (null);
			}
			public static eBoolDefault ToBoolDefault(Nullable<bool> b)
			{
				if (b.HasValue == true)
				{
					if (b == true)
					{
						return (eBoolDefault.TRUE);
					}
					else
					{
						return (eBoolDefault.FALSE);
					}
				}
				else
				{
					return (eBoolDefault.DEFAULT);
				}
			}
			/// <summary>
			/// Takes an eBoolNoChange, so its mapping is the same as FromBoolNoChange.
			/// </summary>
			public static Nullable<bool> FromBoolDefault(eBoolNoChange b)
			{
				if (b == eBoolNoChange.FALSE)
				{
					return (false);
				}
				if (b == eBoolNoChange.TRUE)
				{
					return (true);
				}
				return (null);
			}
		}
	}

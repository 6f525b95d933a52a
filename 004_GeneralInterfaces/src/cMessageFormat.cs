	/*
	 * Holds an optional background color, text color and font style for a message and converts
	 * them to and from a semicolon-separated text form. CreateMessageFormat parses that text and
	 * GetFormatString writes it back in the same shape, with each of the three fields either
	 * "null" or a value.
	 */
	using System;
	using System.Drawing;

	namespace GeneralInterfaces
	{
		public class cMessageFormat
		{
			public const char SPLIT = ';';

			public Nullable<Color> m_background_color;
			public Nullable<Color> m_text_color;
			public Nullable<System.Drawing.FontStyle> m_text_font_style;

			public cMessageFormat(Nullable<Color> background_color, Nullable<Color> text_color, Nullable<System.Drawing.FontStyle> text_font_style)
			{
				m_background_color = background_color;
				m_text_color = text_color;
				m_text_font_style = text_font_style;
			}

			/// <summary>
			/// Expects at least three parts, e.g. "0xFF000000;null;Bold": colors as 0x plus hex
			/// ARGB, the style as a FontStyle name. A part that fails to parse becomes null by
			/// itself. Returns null for empty input, fewer than three parts, or when all three
			/// parts end up null; parts after the third are ignored.
			/// </summary>
			public static cMessageFormat CreateMessageFormat(String format_string)
			{
				if (String.IsNullOrEmpty(format_string) == false)
				{
					String[] parameters = format_string.Split(SPLIT);
					if (parameters != null && parameters.Length >= 3)
					{
						#region Parameters
						Nullable<Color> background_color = null;
						Nullable<Color> text_color = null;
						Nullable<System.Drawing.FontStyle> text_font_style = null;
						if (parameters[0] != "null" && parameters[0].StartsWith("0x") == true)
						{
							try
							{
								// Convert.ToInt32 with base 16 accepts the 0x prefix and reads
								// eight hex digits as a 32-bit two's-complement value, so an alpha
								// above 0x7F gives a negative int that FromArgb still accepts.
								background_color = Color.FromArgb(Convert.ToInt32(parameters[0], 16));
							}
							catch
							{
								background_color = null;
							}
						}
						if (parameters[1] != "null" && parameters[1].StartsWith("0x") == true)
						{
							try
							{
								text_color = Color.FromArgb(Convert.ToInt32(parameters[1], 16));
							}
							catch
							{
								text_color = null;
							}
						}
						if (parameters[2] != "null")
						{
							try
							{
								text_font_style = (FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), parameters[2]);
							}
							catch
							{
								text_font_style = null;
							}
						}
						if (background_color != null || text_color != null || text_font_style != null)
						{
							return (new cMessageFormat(background_color, text_color, text_font_style));
						}
						#endregion
					}
				}
				return (null);
			}

			/// <summary>
			/// Writes 0x and eight upper-case hex digits so the text parses back through
			/// CreateMessageFormat; when all three fields are null the result is an empty string,
			/// which CreateMessageFormat turns into null.
			/// </summary>
			public String GetFormatString()
			{
				String format_string = "";
				if (m_background_color != null || m_text_color != null || m_text_font_style != null)
				{
					if (m_background_color != null)
					{
						format_string += "0x";
						format_string += m_background_color.Value.ToArgb().ToString("X8");
					}
					else
					{
						format_string += "null";
					}
					format_string += SPLIT;
					if (m_text_color != null)
					{
						format_string += "0x";
						format_string += m_text_color.Value.ToArgb().ToString("X8");
					}
					else
					{
						format_string += "null";
					}
					format_string += SPLIT;
					if (m_text_font_style != null)
					{
						// A combined style prints as e.g. "Bold, Italic", which Enum.Parse reads
						// back.
						format_string += m_text_font_style.ToString();
					}
					else
					{
						format_string += "null";
					}
				}
				return (format_string);
			}
		}
	}

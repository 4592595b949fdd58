/*
 * Wraps a native form field handle. Every getter and setter passes the handle to a native call,
 * hands the returned status to Exception.Test, and turns out-parameters into library types such as
 * Rectangle, RGB and RGBT. Enum values cross the boundary through EnumMap tables. Create reads the
 * native field type and builds the matching subclass, so callers get a typed field from a raw
 * handle. Colors carry transparency as a 0 or 1 integer flag, and a dash pattern travels as one
 * array with the phase first.
 */
using System;

public partial class PDFLibrary
{
	public abstract partial class FormField : Object
	{
		internal protected FormField(IntPtr handle) : base(handle) { }

		/// <summary>
		/// Gets an integer type code from native code and converts it with mapType, the same table
		/// Create uses to choose the subclass.
		/// </summary>
		public Type GetFieldType()
		{
			int result = 0;
			Exception.Test(PLSFieldGetType(handle, ref result));
			return mapType.Map(result);
		}

		/// <summary>
		/// Returns null when the handle is zero or when the mapped type has no case below;
		/// otherwise the chosen subclass wraps the same handle value.
		/// </summary>
		internal static FormField Create(IntPtr handle)
		{
			FormField result = null;
			if (handle != IntPtr.Zero)
			{
				int type = 0;
				Exception.Test(PLSFieldGetType(handle, ref type));
				switch (mapType.Map(type))
				{
					case Type.TextBox:
						result = new TextBoxField(handle);
						break;
					case Type.ComboBox:
						result = new ComboBoxField(handle);
						break;
					case Type.ListBox:
						result = new ListBoxField(handle);
						break;
					case Type.CheckBox:
						result = new CheckBoxField(handle);
						break;
					case Type.RadioButton:
						result = new RadioButtonField(handle);
						break;
					case Type.PushButton:
						result = new PushButtonField(handle);
						break;
					case Type.Signature:
						result = new SignatureField(handle);
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Each call builds a new Page wrapper around the returned pointer, so two calls give two
		/// distinct wrapper objects.
		/// </summary>
		public Page GetPage()
		{
			IntPtr result = IntPtr.Zero;
			Exception.Test(PLSFieldGetPage(handle, ref result));
			return new Page(result);
		}

		public int GetPageNo()
		{
			int result = 0;
			Exception.Test(PLSFieldGetPageNo(handle, ref result));
			return result;
		}

		public string GetName()
		{
			IntPtr name = IntPtr.Zero;
			Exception.Test(PLSFieldGetName(handle, ref name));
			return ToString(name);
		}

		/// <summary>
		/// The getters of PartialName, AltName and MappingName read a native string pointer through
		/// ToString, while their setters pass the managed string straight to the native call.
		/// </summary>
		public string PartialName
		{
			get
			{
				IntPtr partialName = IntPtr.Zero;
				Exception.Test(PLSFieldGetPartialName(handle, ref partialName));
				return ToString(partialName);
			}
			set
			{
				Exception.Test(PLSFieldSetPartialName(this.handle, value));
			}
		}

		public string AltName
		{
			get
			{
				IntPtr altName = IntPtr.Zero;
				Exception.Test(PLSFieldGetAltName(handle, ref altName));
				return ToString(altName);
			}
			set
			{
				Exception.Test(PLSFieldSetAltName(this.handle, value));
			}
		}

		public string MappingName
		{
			get
			{
				IntPtr mappingName = IntPtr.Zero;
				Exception.Test(PLSFieldGetMappingName(handle, ref mappingName));
				return ToString(mappingName);
			}
			set
			{
				Exception.Test(PLSFieldSetMappingName(this.handle, value));
			}
		}
		
		/// <summary>
		/// Corners travel as four doubles in the order X1, Y1, X2, Y2 in both directions, which is
		/// the Rectangle constructor order.
		/// </summary>
		public Rectangle<PageSpace> Rect
		{
			get
			{
				double x1 = 0;
				double y1 = 0;
				double x2 = 0;
				double y2 = 0;
				Exception.Test(PLSFieldGetRect(handle, ref x1, ref y1, ref x2, ref y2));
				return new Rectangle<PageSpace>(x1, y1, x2, y2);
			}
			set
			{
				Exception.Test(PLSFieldSetRect(handle,	value.X1,
														value.Y1,
														value.X2,
														value.Y2));
			}
		}

		/// <summary>
		/// The setter sends the clockwise angle cast to int, and the getter rebuilds a RightAngle
		/// from the int it receives.
		/// </summary>
		public RightAngle<Degs> Rotation
		{
			get
			{
				int result = 0;
				Exception.Test(PLSFieldGetRotation(handle, ref result));
				return new RightAngle<Degs>(result, true);
			}
			set
			{
				Exception.Test(PLSFieldSetRotation(handle, (int)value.CW));
			}
		}

		public TextQuaddingType TextQuadding
		{
			get
			{
				int result = 0;
				Exception.Test(PLSFieldGetTextQuadding(handle, ref result));
				return mapTextQuaddingType.Map(result);
			}
			set
			{
				Exception.Test(PLSFieldSetTextQuadding(handle, mapTextQuaddingType.Map(value)));
			}
		}

		public PDFFont PDFFont
		{
			get
			{
				IntPtr font = IntPtr.Zero;
				Exception.Test(PLSFieldGetPDFFont(handle, ref font));
				return new PDFFont(font);
			}
			set
			{
				Exception.Test(PLSFieldSetPDFFont(this.handle, value.handle));
			}
		}

		public double FontSize
		{
			get
			{
				double result = 0;
				Exception.Test(PLSFieldGetFontSize(this.handle, ref result));
				return result;
			}
			set
			{
				Exception.Test(PLSFieldSetFontSize(this.handle, value));
			}
		}

		public RGB FontColor
		{
			get
			{
				double R = 0;
				double G = 0;
				double B = 0;
				Exception.Test(PLSFieldGetFontColor(handle, ref R, ref G, ref B));
				return new RGB(R, G, B);
			}
			set
			{
				Exception.Test(PLSFieldSetFontColor(handle, value.R, value.G, value.B));
			}
		}

		public BorderStyleType BorderStyle
		{
			get
			{
				int result = 0;
				Exception.Test(PLSFieldGetBorderStyle(handle, ref result));
				return mapBorderStyleType.Map(result);
			}
			set
			{
				Exception.Test(PLSFieldSetBorderStyle(handle, mapBorderStyleType.Map(value)));
			}
		}

		/// <summary>
		/// Transparency is an int flag. The getter treats any nonzero value as transparent, and the
		/// setter sends 1 for true and 0 for false through Convert.ToInt16.
		/// </summary>
		public RGBT BorderColor
		{
			get
			{
				double R = 0;
				double G = 0;
				double B = 0;
				// Starts at 1, so if the native call leaves it unchanged, the color reads as
				// transparent.
				int isTransparent = 1;
				Exception.Test(PLSFieldGetBorderColor(handle, ref R, ref G, ref B, ref isTransparent));
				return new RGBT(R, G, B, isTransparent != 0);
			}
			set
			{
				Exception.Test(PLSFieldSetBorderColor(handle, value.R, value.G, value.B, Convert.ToInt16(value.IsTransparent)));
			}
		}

		public double BorderWidth
		{
			get
			{
				double result = 0;
				Exception.Test(PLSFieldGetBorderWidth(handle, ref result));
				return result;
			}
			set
			{
				Exception.Test(PLSFieldSetBorderWidth(handle, value));
			}
		}

		public LineDashPattern BorderDashPattern
		{
			get
			{
				IntPtr pattern = IntPtr.Zero;
				Exception.Test(PLSFieldGetBorderDashPattern(handle, ref pattern));
				return ToDashPattern(pattern);
			}
			set
			{
				double[] segments = value.Pattern;
				double phase = value.Phase;
				// One extra slot holds the phase at index 0, followed by the segments. For
				// example, phase 1 with segments {3, 2} becomes {1, 3, 2}, and 3 is passed as the
				// length.
				double[] pattern = new double[segments.Length + 1];
				pattern[0] = phase;
				for (int i = 0; i < segments.Length; ++i)
				{
					pattern[i + 1] = segments[i];
				}
				Exception.Test(PLSFieldSetBorderDashPattern(this.handle, pattern, pattern.Length));
			}
		}

		/// <summary>
		/// Uses the same transparency flag convention as BorderColor.
		/// </summary>
		public RGBT BGColor
		{
			get
			{
				double R = 0;
				double G = 0;
				double B = 0;
				int isTransparent = 1;
				Exception.Test(PLSFieldGetBGColor(handle, ref R, ref G, ref B, ref isTransparent));
				return new RGBT(R, G, B, isTransparent != 0);
			}
			set
			{
				Exception.Test(PLSFieldSetBGColor(handle, value.R, value.G, value.B, Convert.ToInt16(value.IsTransparent)));
			}
		}

		/// <summary>
		/// Any nonzero native result counts as having a value.
		/// </summary>
		public bool HasValue()
		{
			int result = 1;
			Exception.Test(PLSFieldHasValue(handle, ref result));
			return result != 0;
		}

		public void Reset()
		{
			Exception.Test(PLSFieldReset(handle));
		}

		/// <summary>
		/// Renders the field into a new Bitmap. Enum arguments go through their maps, the rectangle
		/// is split into four corner values, rotation is sent as clockwise degrees, and
		/// defaultState becomes 1 or 0; mediaColor is passed as given.
		/// </summary>
		public Bitmap Render(	int bitmapWidth,
								int bitmapHeight,
								ColorModel colorModel,
								ColorSpace colorSpace,
								double[] mediaColor,
								Rectangle<PageSpace> bitmapRect,
								RightAngle<Degs> rotation,
								Appearance appearance,
								bool defaultState)
		{
			IntPtr result = IntPtr.Zero;
			Exception.Test(PLSFieldRender(	handle,
											bitmapWidth,
											bitmapHeight,
											mapColorModel.Map(colorModel),
											mapColorSpace.Map(colorSpace),
											mediaColor,
											bitmapRect.X1,
											bitmapRect.Y1,
											bitmapRect.X2,
											bitmapRect.Y2,
											(int)rotation.CW,
											mapAppearance.Map(appearance),
											Convert.ToInt16(defaultState),
											ref result));
			return new Bitmap(result);
		}

		/// <summary>
		/// Each As* helper is a plain cast, so calling one on a field of another subclass throws
		/// InvalidCastException.
		/// </summary>
		private TextBoxField AsTextBoxField()
		{
			return (TextBoxField)this;
		}

		private ComboBoxField AsComboBoxField()
		{
			return (ComboBoxField)this;
		}

		private ListBoxField AsListBoxField()
		{
			return (ListBoxField)this;
		}

		private CheckBoxField AsCheckBoxField()
		{
			return (CheckBoxField)this;
		}

		private RadioButtonField AsRadioButtonField()
		{
			return (RadioButtonField)this;
		}

		private PushButtonField AsPushButtonField()
		{
			return (PushButtonField)this;
		}

		private SignatureField AsSignatureField()
		{
			return (SignatureField)this;
		}
	}
}

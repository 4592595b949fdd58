using System;

public abstract partial class PDFLibrary
{
	public partial class Page
	{
		/// <summary>
		/// Enumeration of the clip rect adjustment policy.
		/// </summary>
		public enum ClipRectAdjustment
		{
			/// <summary>
			/// No adjustment.
			/// </summary>
			No,

			/// <summary>
			/// Shrink.
			/// </summary>
			Shrink,

			/// <summary>
			/// Expand.
			/// </summary>
			Expand,

			/// <summary>
			/// Choose the nearest policy.
			/// </summary>
			Nearest
		};

		/// <summary>
		/// Maps each adjustment policy to the engine's integer code, 0 to 3 in declaration order;
		/// changing the order here changes what the engine receives.
		/// </summary>
		private static EnumMap<ClipRectAdjustment> mapClipRectAdjustment = new EnumMap<ClipRectAdjustment>(
			new Tuple<int, ClipRectAdjustment>(0, ClipRectAdjustment.No),
			new Tuple<int, ClipRectAdjustment>(1, ClipRectAdjustment.Shrink),
			new Tuple<int, ClipRectAdjustment>(2, ClipRectAdjustment.Expand),
			new Tuple<int, ClipRectAdjustment>(3, ClipRectAdjustment.Nearest)
		);

		/// <summary>
		/// Creates a strike out annotation.
		/// </summary>
		/// 
		/// <param name="quadrilaterals">
		/// The array of quadrilateral boxes.
		/// </param>
		/// 
		/// <param name="name">
		/// The name of the annotation.
		/// </param>
		/// 
		/// <returns>The strike out annotation.</returns>
		/// 
		public StrikeOutAnnot CreateRootStrikeOutAnnot(Annotation.Quadrilateral[] quadrilaterals, String name)
		{
			// Flattens each quadrilateral into 8 doubles in the order P1.X, P1.Y through P4.X,
			// P4.Y. Example: two quadrilaterals give a 16-element array, and the second starts at
			// index 8.
			IntPtr hAnnot = System.IntPtr.Zero;
			double[] p = new double[quadrilaterals.Length * 4 * 2];
			for (int i = 0; i < quadrilaterals.Length; ++i)
			{
				p[i * 4 * 2 + 0] = quadrilaterals[i].P1.X;
				p[i * 4 * 2 + 1] = quadrilaterals[i].P1.Y;
				p[i * 4 * 2 + 2] = quadrilaterals[i].P2.X;
				p[i * 4 * 2 + 3] = quadrilaterals[i].P2.Y;
				p[i * 4 * 2 + 4] = quadrilaterals[i].P3.X;
				p[i * 4 * 2 + 5] = quadrilaterals[i].P3.Y;
				p[i * 4 * 2 + 6] = quadrilaterals[i].P4.X;
				p[i * 4 * 2 + 7] = quadrilaterals[i].P4.Y;
			}
			Exception.Test(
				PDFLibrary.PLSPageCreateRootStrikeOutAnnot(
					handle, 
					p,
					quadrilaterals.Length,
					name,
					ref hAnnot
				)
			);
			return new StrikeOutAnnot(hAnnot);
		}

		/// <summary>
		/// Deletes the annotation.
		/// </summary>
		/// 
		/// <param name="annot">
		/// The target annotation to be deleted.
		/// </param>
		/// 
		public void DeleteAnnot(Annotation annot)
		{
			// The single-item delete reuses the batch entry point with a one-element handle array.
			Exception.Test(
				PDFLibrary.PLSDeleteAnnots(
					new IntPtr[] { annot.handle },
					1
				)
			);
		}

		/// <summary>
		/// Deletes the specified annotations.
		/// </summary>
		/// 
		/// <param name="annotations">
		/// The annotations to be deleted.
		/// </param>
		/// 
		public void DeleteAnnots(Annotation[] annotations)
		{
			// A null entry in annotations throws NullReferenceException before anything is
			// deleted. An empty array sends a count of 0.
			int numAnnots = annotations.Length;
			IntPtr[] hAnnots = new IntPtr[numAnnots];
			for (int i = 0; i < numAnnots; ++i)
			{
				hAnnots[i] = annotations[i].handle;
			}
			Exception.Test(
				PDFLibrary.PLSDeleteAnnots(
					hAnnots,
					numAnnots
				)
			);
		}

		/// <summary>
		/// Gets the number of the form fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the form fields.</returns>
		/// 
		public int GetNumOfFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a form field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the form field.
		/// </param>
		/// 
		/// <returns>The form field.</returns>
		/// 
		public FormField GetField(int fieldNo)
		{
			// One slot is enough because exactly one field is asked for at fieldNo. The slot
			// starts at zero, so if the engine writes nothing, FormField.Create returns null.
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			// FormField.Create picks the concrete field subclass and returns null for a zero
			// handle.
			return FormField.Create(hFormFields[0]);
		}

		/// <summary>
		/// Gets form fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the form field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the form fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the form fields.</returns>
		/// 
		public FormField[] GetFields(int fieldNo, int numOfFields)
		{
			// numOfFields sets both arrays, so a negative value throws OverflowException here
			// before any native call.
			FormField[] formFields = new FormField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			// Every slot starts at zero so that slots the engine leaves unwritten turn into null
			// through FormField.Create.
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = FormField.Create(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the form fields.
		/// </summary>
		/// 
		/// <returns>All of the form fields.</returns>
		/// 
		public FormField[] GetFields()
		{
			// The engine returns one native array handle; Object.ToHandles expands it into the
			// managed handle list, and its length sets the result size.
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			FormField[] formFields = new FormField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = FormField.Create(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets the number of the text box fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the text box fields.</returns>
		/// 
		public int GetNumOfTextBoxFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfTextBoxFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a text box field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the text box field.
		/// </param>
		/// 
		/// <returns>The text box field.</returns>
		/// 
		public TextBoxField GetTextBoxField(int fieldNo)
		{
			// The typed getters wrap the handle directly with no zero check, unlike GetField, so
			// an unwritten slot gives a wrapper around a zero handle instead of null.
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetTextBoxFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new TextBoxField(hFormFields[0]);
		}

		/// <summary>
		/// Gets text box fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the text box field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the text box fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the text box fields.</returns>
		/// 
		public TextBoxField[] GetTextBoxFields(int fieldNo, int numOfFields)
		{
			// Same layout as GetFields: slots start at zero and are wrapped one by one after the
			// call succeeds.
			TextBoxField[] formFields = new TextBoxField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetTextBoxFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new TextBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the text box fields.
		/// </summary>
		/// 
		/// <returns>All of the text box fields.</returns>
		/// 
		public TextBoxField[] GetTextBoxFields()
		{
			// The result length is whatever the engine reports, so a page with no text box fields
			// gives an empty array, not null.
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllTextBoxFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			TextBoxField[] formFields = new TextBoxField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new TextBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a text box field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the text box field.
		/// </param>
		/// 
		/// <returns>The created text box field.</returns>
		/// 
		public TextBoxField CreateTextBoxField(String partialName, Rectangle<PageSpace> rect)
		{
			// The engine writes the new field's handle here. The rectangle is sent as its two
			// corners in page space.
			IntPtr hFormField = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageCreateTextBoxField(
					handle,
					partialName,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new TextBoxField(hFormField);
		}

		/// <summary>
		/// Gets the number of the combo box fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the combo box fields.</returns>
		/// 
		public int GetNumOfComboBoxFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfComboBoxFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a combo box field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the combo box field.
		/// </param>
		/// 
		/// <returns>The combo box field.</returns>
		/// 
		public ComboBoxField GetComboBoxField(int fieldNo)
		{
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetComboBoxFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new ComboBoxField(hFormFields[0]);
		}

		/// <summary>
		/// Gets combo box fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the combo box field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the combo box fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the combo box fields.</returns>
		/// 
		public ComboBoxField[] GetComboBoxFields(int fieldNo, int numOfFields)
		{
			ComboBoxField[] formFields = new ComboBoxField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetComboBoxFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new ComboBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the combo box fields.
		/// </summary>
		/// 
		/// <returns>All of the combo box fields.</returns>
		/// 
		public ComboBoxField[] GetComboBoxFields()
		{
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllComboBoxFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			ComboBoxField[] formFields = new ComboBoxField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new ComboBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a combo box field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the combo box field.
		/// </param>
		/// 
		/// <returns>The created combo box field.</returns>
		/// 
		public ComboBoxField CreateComboBoxField(String partialName, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageCreateComboBoxField(
					handle,
					partialName,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new ComboBoxField(hFormField);
		}

		/// <summary>
		/// Gets the number of the list box fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the list box fields.</returns>
		/// 
		public int GetNumOfListBoxFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfListBoxFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a list box field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the list box field.
		/// </param>
		/// 
		/// <returns>The list box field.</returns>
		/// 
		public ListBoxField GetListBoxField(int fieldNo)
		{
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetListBoxFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new ListBoxField(hFormFields[0]);
		}

		/// <summary>
		/// Gets list box fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the list box field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the list box fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the list box fields.</returns>
		/// 
		public ListBoxField[] GetListBoxFields(int fieldNo, int numOfFields)
		{
			ListBoxField[] formFields = new ListBoxField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetListBoxFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new ListBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the list box fields.
		/// </summary>
		/// 
		/// <returns>All of the list box fields.</returns>
		/// 
		public ListBoxField[] GetListBoxFields()
		{
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllListBoxFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			ListBoxField[] formFields = new ListBoxField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new ListBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a list box field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the list box field.
		/// </param>
		/// 
		/// <returns>The created list box field.</returns>
		/// 
		public ListBoxField CreateListBoxField(String partialName, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageCreateListBoxField(
					handle,
					partialName,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new ListBoxField(hFormField);
		}

		/// <summary>
		/// Gets the number of the check box fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the check box fields.</returns>
		/// 
		public int GetNumOfCheckBoxFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfCheckBoxFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a check box field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the check box field.
		/// </param>
		/// 
		/// <returns>The check box field.</returns>
		/// 
		public CheckBoxField GetCheckBoxField(int fieldNo)
		{
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetCheckBoxFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new CheckBoxField(hFormFields[0]);
		}

		/// <summary>
		/// Gets check box fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the check box field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the check box fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the check box fields.</returns>
		/// 
		public CheckBoxField[] GetCheckBoxFields(int fieldNo, int numOfFields)
		{
			CheckBoxField[] formFields = new CheckBoxField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetCheckBoxFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new CheckBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the check box fields.
		/// </summary>
		/// 
		/// <returns>All of the check box fields.</returns>
		/// 
		public CheckBoxField[] GetCheckBoxFields()
		{
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllCheckBoxFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			CheckBoxField[] formFields = new CheckBoxField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new CheckBoxField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a check box field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the check box field.
		/// </param>
		/// 
		/// <returns>The created check box field.</returns>
		/// 
		public CheckBoxField CreateCheckBoxField(String partialName, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			// The zero IntPtr in the join slot means a new, standalone check box named
			// partialName.
			Exception.Test(
				PDFLibrary.PLSPageCreateCheckBoxField(
					handle,
					partialName,
					System.IntPtr.Zero,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new CheckBoxField(hFormField);
		}

		/// <summary>
		/// Creates a check box field to join an existing check box.
		/// </summary>
		/// 
		/// <param name="joinCheckBox">
		/// The target check box to be joined.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the check box field.
		/// </param>
		/// 
		/// <returns>The created check box field.</returns>
		/// 
		public CheckBoxField CreateCheckBoxField(CheckBoxField joinCheckBox, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			// Here the name is null and joinCheckBox's handle is sent instead, so the new widget
			// joins that existing field. A null joinCheckBox throws NullReferenceException before
			// the engine is called.
			Exception.Test(
				PDFLibrary.PLSPageCreateCheckBoxField(
					handle,
					null,
					joinCheckBox.handle,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new CheckBoxField(hFormField);
		}

		/// <summary>
		/// Gets the number of the radio button fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the radio button fields.</returns>
		/// 
		public int GetNumOfRadioButtonFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfRadioButtonFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a radio button field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the radio button field.
		/// </param>
		/// 
		/// <returns>The radio button field.</returns>
		/// 
		public RadioButtonField GetRadioButtonField(int fieldNo)
		{
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetRadioButtonFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new RadioButtonField(hFormFields[0]);
		}

		/// <summary>
		/// Gets radio button fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the radio button field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the radio button fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the radio button fields.</returns>
		/// 
		public RadioButtonField[] GetRadioButtonFields(int fieldNo, int numOfFields)
		{
			RadioButtonField[] formFields = new RadioButtonField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetRadioButtonFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new RadioButtonField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the radio button fields.
		/// </summary>
		/// 
		/// <returns>All of the radio button fields.</returns>
		/// 
		public RadioButtonField[] GetRadioButtonFields()
		{
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllRadioButtonFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			RadioButtonField[] formFields = new RadioButtonField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new RadioButtonField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a radio button field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the radio button field.
		/// </param>
		/// 
		/// <returns>The created radio button field.</returns>
		/// 
		public RadioButtonField CreateRadioButtonField(String partialName, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			// The zero join handle means a standalone radio button named partialName; the overload
			// below joins an existing one instead.
			Exception.Test(
				PDFLibrary.PLSPageCreateRadioButtonField(
					handle,
					partialName,
					System.IntPtr.Zero,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new RadioButtonField(hFormField);
		}

		/// <summary>
		/// Creates a radio button field to join an existing radio button.
		/// </summary>
		/// 
		/// <param name="joinRadioButton">
		/// The target radio button to be joined.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the radio button field.
		/// </param>
		/// 
		/// <returns>The created radio button field.</returns>
		/// 
		public RadioButtonField CreateRadioButtonField(RadioButtonField joinRadioButton, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			// The name is left null and joinRadioButton.handle tells the engine which group the
			// new button joins.
			Exception.Test(
				PDFLibrary.PLSPageCreateRadioButtonField(
					handle,
					null,
					joinRadioButton.handle,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new RadioButtonField(hFormField);
		}

		/// <summary>
		/// Gets the number of the push button fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the push button fields.</returns>
		/// 
		public int GetNumOfPushButtonFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfPushButtonFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a push button field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the push button field.
		/// </param>
		/// 
		/// <returns>The push button field.</returns>
		/// 
		public PushButtonField GetPushButtonField(int fieldNo)
		{
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetPushButtonFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new PushButtonField(hFormFields[0]);
		}

		/// <summary>
		/// Gets push button fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the push button field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the push button fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the push button fields.</returns>
		/// 
		public PushButtonField[] GetPushButtonFields(int fieldNo, int numOfFields)
		{
			PushButtonField[] formFields = new PushButtonField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetPushButtonFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new PushButtonField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the push button fields.
		/// </summary>
		/// 
		/// <returns>All of the push button fields.</returns>
		/// 
		public PushButtonField[] GetPushButtonFields()
		{
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllPushButtonFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			PushButtonField[] formFields = new PushButtonField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new PushButtonField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a push button field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the push button field.
		/// </param>
		/// 
		/// <returns>The created push button field.</returns>
		/// 
		public PushButtonField CreatePushButtonField(String partialName, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageCreatePushButtonField(
					handle,
					partialName,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new PushButtonField(hFormField);
		}

		/// <summary>
		/// Gets the number of the signature fields within this page.
		/// </summary>
		/// 
		/// <returns>The number of the signature fields.</returns>
		/// 
		public int GetNumOfSignatureFields()
		{
			int num = 0;
			Exception.Test(
				PDFLibrary.PLSPageGetNumOfSignatureFields(
					handle,
					ref num
				)
			);
			return num;
		}

		/// <summary>
		/// Gets a signature field.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Index of the signature field.
		/// </param>
		/// 
		/// <returns>The signature field.</returns>
		/// 
		public SignatureField GetSignatureField(int fieldNo)
		{
			IntPtr[] hFormFields = new IntPtr[1];
			hFormFields[0] = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetSignatureFields(
					handle,
					fieldNo,
					1,
					hFormFields
				)
			);
			return new SignatureField(hFormFields[0]);
		}

		/// <summary>
		/// Gets signature fields.
		/// </summary>
		/// 
		/// <param name="fieldNo">
		/// Start index of the signature field group.
		/// </param>
		/// 
		/// <param name="numOfFields">
		/// The number of the signature fields to get.
		/// </param>
		/// 
		/// <returns>The specified set of the signature fields.</returns>
		/// 
		public SignatureField[] GetSignatureFields(int fieldNo, int numOfFields)
		{
			SignatureField[] formFields = new SignatureField[numOfFields];
			IntPtr[] hFormFields = new IntPtr[numOfFields];
			for (int i = 0; i < numOfFields; ++i)
			{
				hFormFields[i] = System.IntPtr.Zero;
			}
			Exception.Test(
				PDFLibrary.PLSPageGetSignatureFields(
					handle,
					fieldNo,
					numOfFields,
					hFormFields
				)
			);
			for (int i = 0; i < numOfFields; ++i)
			{
				formFields[i] = new SignatureField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Gets all of the signature fields.
		/// </summary>
		/// 
		/// <returns>All of the signature fields.</returns>
		/// 
		public SignatureField[] GetSignatureFields()
		{
			IntPtr hFormFieldArray = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageGetAllSignatureFields(
					handle,
					ref hFormFieldArray
				)
			);
			IntPtr[] hFormFields = Object.ToHandles(hFormFieldArray);
			SignatureField[] formFields = new SignatureField[hFormFields.Length];
			for (int i = 0; i < hFormFields.Length; ++i)
			{
				formFields[i] = new SignatureField(hFormFields[i]);
			}
			return formFields;
		}

		/// <summary>
		/// Creates a signature field.
		/// </summary>
		/// 
		/// <param name="partialName">
		/// The partial field name.
		/// </param>
		/// 
		/// <param name="rect">
		/// The boundary rectangle of the signature field.
		/// </param>
		/// 
		/// <returns>The created signature field.</returns>
		/// 
		public SignatureField CreateSignatureField(String partialName, Rectangle<PageSpace> rect)
		{
			IntPtr hFormField = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSPageCreateSignatureField(
					handle,
					partialName,
					rect.X1,
					rect.Y1,
					rect.X2,
					rect.Y2,
					ref hFormField
				)
			);
			return new SignatureField(hFormField);
		}

		/// <summary>
		/// Deletes the form field.
		/// </summary>
		/// 
		/// <param name="field">
		/// The target form field to be deleted.
		/// </param>
		/// 
		public void DeleteField(FormField field)
		{
			// Deletion goes through the batch entry point with a single handle. Any managed
			// wrapper still holding that handle is not cleared here.
			Exception.Test(
				PDFLibrary.PLSDeleteFields(
					new IntPtr[] { field.handle },
					1
				)
			);
		}

		/// <summary>
		/// Deletes the specified form fields.
		/// </summary>
		/// 
		/// <param name="formFields">
		/// The form fields to be deleted.
		/// </param>
		/// 
		public void DeleteFields(FormField[] formFields)
		{
			// A null element throws NullReferenceException while the handles are collected, before
			// anything is deleted. An empty array sends a count of 0.
			int numFormFields = formFields.Length;
			IntPtr[] hFormFields = new IntPtr[numFormFields];
			for (int i = 0; i < numFormFields; ++i)
			{
				hFormFields[i] = formFields[i].handle;
			}
			Exception.Test(
				PDFLibrary.PLSDeleteFields(
					hFormFields,
					numFormFields
				)
			);
		}
	}
}

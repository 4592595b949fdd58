/*
 * Lists the signature field flags and pairs each with a distinct power-of-two value: 1, 2 and 4.
 */
using System;
public abstract partial class PDFLibrary
{
	public partial class SignatureField : FormField
	{
		public enum Flag
		{
			ReadOnly,
			Required,
			NoExport
		}
		private static EnumMap<Flag> mapFlag = new EnumMap<Flag>(
			new Tuple<int,Flag>(1, Flag.ReadOnly),
			new Tuple<int,Flag>(2, Flag.Required),
			new Tuple<int,Flag>(4, Flag.NoExport)
		);
	}
}

using System;
public abstract partial class PDFLibrary
{
	public abstract class Action : Object
	{
		internal protected Action(IntPtr handle) : base(handle)
		{
		}
		public enum Type
		{
			GoTo,
			RemoteGoTo,
			EmbeddedGoTo,
			Launch,
			URI,
			Hide,
			Named,
			SubmitForm,
			ResetForm
		}
		private static EnumMap<Type> mapType = new EnumMap<Type>(
			new Tuple<int, Type>(0, Type.GoTo),
			new Tuple<int, Type>(1, Type.RemoteGoTo),
			new Tuple<int, Type>(2, Type.EmbeddedGoTo),
			new Tuple<int, Type>(3, Type.Launch),
			new Tuple<int, Type>(4, Type.URI),
			new Tuple<int, Type>(5, Type.Hide),
			new Tuple<int, Type>(6, Type.Named),
			new Tuple<int, Type>(7, Type.SubmitForm),
			new Tuple<int, Type>(8, Type.ResetForm)
		);
		/// <summary>
		/// Where the target or launched document of a go-to or launch action opens: replacing the
		/// current one, in a new window, or as the viewer's preference decides.
		/// </summary>
		public enum DestinationWindow
		{
			Current,
			New,
			UserPreference
		}
		internal static EnumMap<DestinationWindow> mapDestinationWindow = new EnumMap<DestinationWindow>(
			new Tuple<int, DestinationWindow>(0, DestinationWindow.Current),
			new Tuple<int, DestinationWindow>(1, DestinationWindow.New),
			new Tuple<int, DestinationWindow>(2, DestinationWindow.UserPreference)
		);
		/// <summary>
		/// Builds the subclass that matches the native action type; a zero handle gives null.
		/// </summary>
		internal static Action Create(IntPtr handle)
		{
			Action result = null;
			if (handle != IntPtr.Zero)
			{
				int type = 0;
				Exception.Test(PLSActionGetType(handle, ref type));
				switch (mapType.Map(type))
				{
					case Type.GoTo:
						result = new GoToAction(handle);
						break;
					case Type.RemoteGoTo:
						result = new RemoteGoToAction(handle);
						break;
					case Type.EmbeddedGoTo:
						result = new EmbeddedGoToAction(handle);
						break;
					case Type.Launch:
						result = new LaunchAction(handle);
						break;
					case Type.URI:
						result = new URIAction(handle);
						break;
					case Type.Hide:
						result = new HideAction(handle);
						break;
					case Type.Named:
						result = new NamedAction(handle);
						break;
					case Type.SubmitForm:
						result = new SubmitFormAction(handle);
						break;
					case Type.ResetForm:
						result = new ResetFormAction(handle);
						break;
				}
			}
			return result;
		}
	}
	public class GoToAction : Action
	{
		internal GoToAction(IntPtr handle) : base(handle)
		{
		}
	}
	public class RemoteGoToAction : Action
	{
		internal RemoteGoToAction(IntPtr handle) : base(handle)
		{
		}
	}
	public class EmbeddedGoToAction : Action
	{
		internal EmbeddedGoToAction(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// One step on the way to the target document: up to the parent, or down to a child
		/// named as an embedded file or as a file attachment annotation on a page.
		/// </summary>
		public class Target
		{
			public enum Relationship
			{
				Parent,
				Child
			}
			private Relationship relationship;
			private string embeddedFileName = "";
			private int pageNo = -1;
			private string destName = "";
			private int annotNo = -1;
			private string annotName = "";
			/// <summary>
			/// A step up to the parent document.
			/// </summary>
			public Target()
			{
				relationship = Relationship.Parent;
			}
			/// <summary>
			/// A step down to the child stored under embeddedFileName.
			/// </summary>
			public Target(string embeddedFileName)
			{
				relationship = Relationship.Child;
				this.embeddedFileName = embeddedFileName;
			}
			/// <summary>
			/// A step down to the child attached by annotation annotNo on page pageNo.
			/// </summary>
			public Target(int pageNo, int annotNo)
			{
				relationship = Relationship.Child;
				this.pageNo = pageNo;
				this.annotNo = annotNo;
			}
			public Target(int pageNo, string annotName)
			{
				relationship = Relationship.Child;
				this.pageNo = pageNo;
				this.annotName = annotName;
			}
			/// <summary>
			/// As above, with the page given by the named destination destName.
			/// </summary>
			public Target(string destName, int annotNo)
			{
				relationship = Relationship.Child;
				this.destName = destName;
				this.annotNo = annotNo;
			}
			public Target(string destName, string annotName)
			{
				relationship = Relationship.Child;
				this.destName = destName;
				this.annotName = annotName;
			}
			public Relationship GetRelationship()
			{
				return relationship;
			}
			public string GetEmbeddedFileName()
			{
				return embeddedFileName;
			}
			public int GetPageNo()
			{
				return pageNo;
			}
			public string GetDestName()
			{
				return destName;
			}
			public int GetAnnotNo()
			{
				return annotNo;
			}
			public string GetAnnotName()
			{
				return annotName;
			}
		}
	}
	public class LaunchAction : Action
	{
		internal LaunchAction(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// What Windows does with the launched file.
		/// </summary>
		public enum WindowsOperation
		{
			Open,
			Print
		}
		internal static EnumMap<WindowsOperation> mapWindowsOperation = new EnumMap<WindowsOperation>(
			new Tuple<int, WindowsOperation>(0, WindowsOperation.Open),
			new Tuple<int, WindowsOperation>(1, WindowsOperation.Print)
		);
	}
	public class URIAction : Action
	{
		internal URIAction(IntPtr handle) : base(handle)
		{
		}
	}
	public class HideAction : Action
	{
		internal HideAction(IntPtr handle) : base(handle)
		{
		}
	}
	public class NamedAction : Action
	{
		internal NamedAction(IntPtr handle) : base(handle)
		{
		}
	}
	public class SubmitFormAction : Action
	{
		internal SubmitFormAction(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// Format in which the form data is submitted.
		/// </summary>
		public enum Format
		{
			HTML,
			FDF,
			XFDF,
			PDF
		}
		internal static EnumMap<Format> mapFormat = new EnumMap<Format>(
			new Tuple<int, Format>(0, Format.HTML),
			new Tuple<int, Format>(1, Format.FDF),
			new Tuple<int, Format>(2, Format.XFDF),
			new Tuple<int, Format>(3, Format.PDF)
		);
		/// <summary>
		/// HTTP method used when the format is HTML.
		/// </summary>
		public enum HTMLSubmitMethod
		{
			Post,
			Get
		}
		internal static EnumMap<HTMLSubmitMethod> mapHTMLSubmitMethod = new EnumMap<HTMLSubmitMethod>(
			new Tuple<int, HTMLSubmitMethod>(0, HTMLSubmitMethod.Post),
			new Tuple<int, HTMLSubmitMethod>(1, HTMLSubmitMethod.Get)
		);
	}
	public class ResetFormAction : Action
	{
		internal ResetFormAction(IntPtr handle) : base(handle)
		{
		}
	}
}

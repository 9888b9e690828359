using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// The configuration reader's two static strings, and the writer's static list of name
	/// changes (a map from name to antenna). Their exit handlers are registered at start-up.
	/// </summary>
	[FixedAddressValueType]
	internal static std.ev readerStringA;

	[FixedAddressValueType]
	internal static std.ew readerStringB;

	[FixedAddressValueType]
	internal static std.map_string_Antenna nameChangeList;

	unsafe internal static void DestroyReaderStringA()
	{
		fixed (std.ev* text = &readerStringA)
		{
			StringTidy(text);
		}
	}

	unsafe internal static void DestroyReaderStringB()
	{
		fixed (std.ew* text = &readerStringB)
		{
			StringTidy(text);
		}
	}

	unsafe internal static void NameChangeListConstruct()
	{
		fixed (std.map_string_Antenna* list = &nameChangeList)
		{
			TreeConstruct(list, 140U);
		}
	}

	unsafe internal static void DestroyNameChangeList()
	{
		fixed (std.map_string_Antenna* list = &nameChangeList)
		{
			NameChangeListDestroy(list);
		}
	}
}

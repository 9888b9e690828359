internal partial class Module1
{
	/// <summary>
	/// Antenna(id): an empty name and no transmitters or receivers; the other fields are left as
	/// they were in memory.
	/// </summary>
	unsafe internal static GPRConfiguration.Antenna* AntennaConstruct(GPRConfiguration.Antenna* h, int id)
	{
		*(int*)h = id;
		StringConstructEmpty((std.basic_string_char*)((nint)h + 4));
		TreeConstruct((std.map_uint_RTX*)((nint)h + 56), 44U);
		TreeConstruct((std.map_uint_RTX*)((nint)h + 72), 44U);
		return h;
	}

	unsafe internal static GPRConfiguration.Antenna* AntennaConstruct(GPRConfiguration.Antenna* h, GPRConfiguration.Antenna* n)
	{
		AntennaConstruct(h, *(int*)n);
		return AntennaAssign(h, n);
	}

	unsafe internal static void AntennaDestroy(GPRConfiguration.Antenna* h)
	{
		RtxMapDestroy((std.map_uint_RTX*)((nint)h + 72));
		RtxMapDestroy((std.map_uint_RTX*)((nint)h + 56));
		StringTidy((std.basic_string_char*)((nint)h + 4));
	}

	/// <summary>
	/// DAD(id): an empty IP; the other fields are left as they were in memory.
	/// </summary>
	unsafe internal static GPRConfiguration.DAD* DadConstruct(GPRConfiguration.DAD* h, int id)
	{
		StringConstructEmpty((std.basic_string_char*)h);
		*(int*)((nint)h + 32) = id;
		return h;
	}

	unsafe internal static GPRConfiguration.DAD* DadConstruct(GPRConfiguration.DAD* h, GPRConfiguration.DAD* n)
	{
		StringConstructEmpty((std.basic_string_char*)h);
		return DadAssign(h, n);
	}

	unsafe internal static GPRConfiguration.Array* ArrayConstruct(GPRConfiguration.Array* h, GPRConfiguration.Array* n)
	{
		StringConstructEmpty((std.basic_string_char*)((nint)h + 12));
		*(int*)((nint)h + 40) = 0;
		*(int*)((nint)h + 44) = 0;
		*(int*)((nint)h + 48) = 0;
		return ArrayAssign(h, n);
	}

	unsafe internal static void ArrayDestroy(GPRConfiguration.Array* h)
	{
		ChannelVectorTidy((std.vector_Channel*)((nint)h + 40));
		StringTidy((std.basic_string_char*)((nint)h + 12));
	}
}

internal partial class Module1
{
	/// <summary>
	/// The vtables of the two configuration classes. Slot 0 holds the EncodePointer handle of the
	/// deleting destructor, so that a 32-bit slot can hold it.
	/// </summary>
	unsafe internal static int* configurationVtable;

	unsafe internal static int* customConfigurationVtable;

	unsafe internal static int* VtableCreate(delegate*<void*, uint, void*> deletingDestructor)
	{
		int* vtable = (int*)@new(4U);
		*vtable = (int)EncodePointer((void*)deletingDestructor);
		return vtable;
	}

	/// <summary>
	/// The function in the given slot of an object's vtable.
	/// </summary>
	unsafe internal static void* VtableSlot(void* h, int slot)
	{
		return DecodePointer((void*)*(int*)(*(int*)h + slot * 4));
	}

	/// <summary>
	/// An empty configuration: no name, empty maps, the encoder and GPS as their constructors leave
	/// them, and type, remote control, flag and size cleared.
	/// </summary>
	unsafe internal static GPRConfiguration.RadarConfiguration* ConfigurationConstruct(GPRConfiguration.RadarConfiguration* h)
	{
		if (configurationVtable == null)
		{
			configurationVtable = VtableCreate(&ConfigurationDeletingDestroy);
		}
		*(int*)h = (int)configurationVtable;
		*(int*)((nint)h + 4) = 0;
		StringConstructEmpty((std.basic_string_char*)((nint)h + 8));
		TreeConstruct(ConfigurationDads(h), 88U);
		TreeConstruct(ConfigurationAntennas(h), 116U);
		TreeConstruct(ConfigurationChannels(h), 72U);
		TreeConstruct(ConfigurationArrays(h), 76U);
		EncoderConstruct(ConfigurationEncoder(h));
		GpsConstruct(ConfigurationGps(h));
		for (int offset = 136; offset < 168; offset += 4)
		{
			*(int*)((nint)h + offset) = 0;
		}
		return h;
	}

	unsafe internal static void ConfigurationDestroy(GPRConfiguration.RadarConfiguration* h)
	{
		*(int*)h = (int)configurationVtable;
		MapDestroy(ConfigurationArrays(h));
		MapDestroy(ConfigurationChannels(h));
		MapDestroy(ConfigurationAntennas(h));
		MapDestroy(ConfigurationDads(h));
		GpsDestroy(ConfigurationGps(h));
		EncoderDestroy(ConfigurationEncoder(h));
		StringTidy((std.basic_string_char*)((nint)h + 8));
	}

	/// <summary>
	/// Bit 0 of flags decides whether the memory is freed after the destructor runs.
	/// </summary>
	unsafe internal static void* ConfigurationDeletingDestroy(void* h, uint flags)
	{
		ConfigurationDestroy((GPRConfiguration.RadarConfiguration*)h);
		if ((flags & 1U) != 0U)
		{
			delete(h);
		}
		return h;
	}

	/// <summary>
	/// An empty configuration with no shared configuration behind it and no overrides.
	/// </summary>
	unsafe internal static GPRConfiguration.CustomRadarConfiguration* CustomConfigurationConstruct(GPRConfiguration.CustomRadarConfiguration* h)
	{
		ConfigurationConstruct((GPRConfiguration.RadarConfiguration*)h);
		if (customConfigurationVtable == null)
		{
			customConfigurationVtable = VtableCreate(&CustomConfigurationDeletingDestroy);
		}
		*(int*)h = (int)customConfigurationVtable;
		*(int*)((nint)h + 168) = 0;
		*(int*)((nint)h + 172) = 0;
		*(int*)((nint)h + 176) = 0;
		*(sbyte*)((nint)h + 180) = 0;
		return h;
	}

	unsafe internal static void CustomConfigurationDestroy(GPRConfiguration.CustomRadarConfiguration* h)
	{
		*(int*)h = (int)customConfigurationVtable;
		SharedConfigurationRelease((std.tr1.shared_ptr_RadarConfiguration*)((nint)h + 168));
		ConfigurationDestroy((GPRConfiguration.RadarConfiguration*)h);
	}

	unsafe internal static void* CustomConfigurationDeletingDestroy(void* h, uint flags)
	{
		CustomConfigurationDestroy((GPRConfiguration.CustomRadarConfiguration*)h);
		if ((flags & 1U) != 0U)
		{
			delete(h);
		}
		return h;
	}

	/// <summary>
	/// insert(make_pair(id, dad)): a DAD whose id is there already is not added.
	/// </summary>
	unsafe internal static void ConfigurationAddDad(GPRConfiguration.RadarConfiguration* h, GPRConfiguration.DAD* dad)
	{
		std.ge pair;
		*(int*)&pair = DadGetId(dad);
		DadConstruct((GPRConfiguration.DAD*)((nint)(&pair) + 4), dad);
		std.db._Node* node = (std.db._Node*)TreeInsertNode(ConfigurationDads(h), (uint)DadGetId(dad), 88U);
		if (node != null)
		{
			ConstructAt((std.di*)null, NodeValue(node), &pair);
		}
		PairDestroy(&pair);
	}

	unsafe internal static void ConfigurationAddAntenna(GPRConfiguration.RadarConfiguration* h, GPRConfiguration.Antenna* antenna)
	{
		std.gf pair;
		*(uint*)&pair = AntennaGetId(antenna);
		AntennaConstruct((GPRConfiguration.Antenna*)((nint)(&pair) + 4), antenna);
		std.dq._Node* node = (std.dq._Node*)TreeInsertNode(ConfigurationAntennas(h), AntennaGetId(antenna), 116U);
		if (node != null)
		{
			ConstructAt((std.dj*)null, NodeValue(node), &pair);
		}
		PairDestroy(&pair);
	}

	unsafe internal static void ConfigurationAddChannel(GPRConfiguration.RadarConfiguration* h, GPRConfiguration.Channel* channel)
	{
		std.gg pair;
		*(int*)&pair = ChannelGetId(channel);
		ChannelConstruct((GPRConfiguration.Channel*)((nint)(&pair) + 4), channel);
		std.de._Node* node = (std.de._Node*)TreeInsertNode(ConfigurationChannels(h), (uint)ChannelGetId(channel), 72U);
		if (node != null)
		{
			ConstructAt((std.dk*)null, (std.cz*)((nint)node + 12), &pair);
		}
	}

	unsafe internal static void ConfigurationSetEncoder(GPRConfiguration.RadarConfiguration* h, GPRConfiguration.Encoder* encoder)
	{
		memmove(ConfigurationEncoder(h), encoder, 16U);
	}

	unsafe internal static void ConfigurationSetGps(GPRConfiguration.RadarConfiguration* h, GPRConfiguration.GPS* gps)
	{
		memmove(ConfigurationGps(h), gps, 20U);
	}

	/// <summary>
	/// Assignment: every field but the vtable. The maps are copied node by node; the encoder, GPS,
	/// type, remote control, flag and size from 100 on are plain values.
	/// </summary>
	unsafe internal static GPRConfiguration.RadarConfiguration* ConfigurationAssign(GPRConfiguration.RadarConfiguration* h, GPRConfiguration.RadarConfiguration* n)
	{
		*(int*)((nint)h + 4) = *(int*)((nint)n + 4);
		StringAssign((std.basic_string_char*)((nint)h + 8), (std.basic_string_char*)((nint)n + 8), 0U, uint.MaxValue);
		MapAssign(ConfigurationDads(h), ConfigurationDads(n));
		MapAssign(ConfigurationAntennas(h), ConfigurationAntennas(n));
		MapAssign(ConfigurationChannels(h), ConfigurationChannels(n));
		MapAssign(ConfigurationArrays(h), ConfigurationArrays(n));
		memmove((void*)((nint)h + 100), (void*)((nint)n + 100), 68U);
		return h;
	}
}

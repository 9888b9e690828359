/*
 * Exercises the radar configuration model behind Module1. Antennas, DADs, arrays and channels are
 * built in memory from Module1.@new, then copied, assigned, edited through a
 * RadarConfigurationEditor and destroyed, with results read at fixed offsets. Maps keyed by uint
 * id are read with Native.Keys, Native.Find and Native.Count. The number passed with each map
 * equals the offset of that node's is-nil byte: 12 bytes of links, plus the key-and-value pair,
 * plus one colour byte, giving 41, 69, 85 and 113. A free is confirmed when the next @new of the
 * same size returns the address just released.
 */
using GPRConfiguration;
using Xunit;

public unsafe class ModelTests
{
	/// <summary>
	/// Antenna offset 56 holds the transmitter map. TreeInsertNode makes a 44-byte node keyed by
	/// id, and the transmitter is built 16 bytes in, after the three links and the 4-byte key.
	/// </summary>
	private static RTX* AddTransmitter(Antenna* antenna, uint id, uint frequency)
	{
		RTX* rtx = (RTX*)((nint)Module1.TreeInsertNode((void*)((nint)antenna + 56), id, 44U) + 16);
		Module1.RtxConstruct(rtx, (int)id);
		Module1.RtxSetFrequency(rtx, frequency);
		return rtx;
	}

	/// <summary>
	/// Builds a 68-byte DAD with IP 127.0.0.&lt;id&gt; and the given port.
	/// </summary>
	private static DAD* Dad(int id, uint port)
	{
		DAD* dad = Module1.DadConstruct((DAD*)Module1.@new(68U), id);
		Module1.DadSetIp(dad, Native.Text("127.0.0." + id));
		Module1.DadSetPort(dad, port);
		return dad;
	}

	private static Channel* Channel(int id)
	{
		return Module1.ChannelConstruct((Channel*)Module1.@new(52U), id, 1);
	}

	[Fact]
	public void CopiesOfRecordsOwnTheirPartsAndDestroyingFreesThem()
	{
		Antenna* antenna = Module1.AntennaConstruct((Antenna*)Module1.@new(96U), 4);
		Module1.AntennaSetName(antenna, Native.Text("a name longer than fifteen"));
		AddTransmitter(antenna, 2U, 400U);
		// Copy-constructs from the antenna, then assigns that copy over a separate antenna with id
		// 1.
		Antenna* copy = Module1.AntennaConstruct((Antenna*)Module1.@new(96U), antenna);
		Antenna* assigned = Module1.AntennaAssign(Module1.AntennaConstruct((Antenna*)Module1.@new(96U), 1), copy);
		Module1.AntennaSetName(antenna, Native.Text("changed"));
		// Renames the original and changes its transmitter 2 to 800; neither change may reach the
		// copies.
		Module1.RtxSetFrequency((RTX*)Native.Find((void*)((nint)antenna + 56), 2U, 41), 800U);
		foreach (nint other in new[] { (nint)copy, (nint)assigned })
		{
			Assert.Equal(4U, Module1.AntennaGetId((Antenna*)other));
			// The name string sits 4 bytes into an antenna, and at 26 characters it lives on the
			// heap, so each copy must own its own buffer.
			Assert.Equal("a name longer than fifteen", Native.Read((void*)(other + 4)));
			Assert.Equal(400U, Module1.RtxGetFrequency((RTX*)Native.Find((void*)(other + 56), 2U, 41)));
		}

		DAD* dad = Dad(3, 1U);
		DAD* dadCopy = Module1.DadConstruct((DAD*)Module1.@new(68U), dad);
		Module1.DadSetIp(dad, Native.Text("127.0.0.99"));
		Assert.Equal(new object[] { "127.0.0.3", 3, 1U }, new object[] { Native.Read(dadCopy), Module1.DadGetId(dadCopy), Module1.DadGetPort(dadCopy) });

		GPRConfiguration.Array* array = (GPRConfiguration.Array*)Module1.@new(56U);
		Module1.ArrayConstruct(array, (GPRConfiguration.Array*)Module1.@new(56U));
		Module1.ArraySetName(array, Native.Text("front"));
		// Offset 40 of an array is its channel vector and offset 12 its name.
		Module1.ChannelVectorPushBack((std.vector_Channel*)((nint)array + 40), Channel(5));
		GPRConfiguration.Array* arrayCopy = Module1.ArrayConstruct((GPRConfiguration.Array*)Module1.@new(56U), array);
		Module1.ChannelSetSamples((Channel*)*(int*)((nint)array + 40), 9);
		Assert.Equal("front", Native.Read((void*)((nint)arrayCopy + 12)));
		Assert.Equal(1U, Module1.VectorSize((void*)((nint)arrayCopy + 40), 52U));
		// Samples set on the source's channel must not show in the copy's channel.
		Assert.NotEqual(9, Module1.ChannelGetSamples((Channel*)*(int*)((nint)arrayCopy + 40)));

		int name = *(int*)((nint)copy + 4);
		Module1.AntennaDestroy(copy);
		// The copy's 26-character name took 27 bytes with its terminator; destroying the copy
		// frees that block, which the next 27-byte @new is expected to return.
		Assert.Equal(name, (int)Module1.@new(27U));
		int channels = *(int*)((nint)arrayCopy + 40);
		Module1.ArrayDestroy(arrayCopy);
		// Destroying an array nulls its channel vector's first pointer and frees its single
		// 52-byte channel.
		Assert.Equal(0, *(int*)((nint)arrayCopy + 40));
		Assert.Equal(channels, (int)Module1.@new(52U));
	}

	[Fact]
	public void EditorAssemblesAConfigurationKeyedById()
	{
		RadarConfiguration* configuration = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		RadarConfigurationEditor* editor = Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), configuration);
		// An empty configuration reports incomplete, and it is expected to report complete once
		// every part below has been set.
		Assert.False(Module1.ConfigurationIsComplete(configuration));
		Module1.EditorSetName(editor, Native.Text("survey"));
		Module1.EditorAddDad(editor, Dad(2, 20U));
		Module1.EditorAddDad(editor, Dad(1, 10U));
		Module1.EditorAddAntenna(editor, Module1.AntennaConstruct((Antenna*)Module1.@new(96U), 7));
		foreach (int id in new[] { 3, 1, 2 })
		{
			Module1.EditorAddChannel(editor, Channel(id));
		}
		Encoder* encoder = (Encoder*)Module1.@new(16U);
		Module1.EncoderSetStep(encoder, 0.5f);
		Module1.EditorSetEncoder(editor, encoder);
		GPS* gps = Module1.GpsConstruct((GPS*)Module1.@new(20U));
		Module1.GpsSetValue(gps, 3U);
		Module1.EditorSetGps(editor, gps);
		// Channels were added as 3, 1, 2; removing 2 leaves keys 1 and 3 in ascending order.
		Module1.EditorRemoveChannel(editor, 2U);

		Assert.Equal("survey", Native.Read((void*)((nint)configuration + 8)));
		// DADs come back sorted by id, 1 then 2, even though they were added as 2 then 1.
		Assert.Equal(new uint[] { 1, 2 }, Native.Keys(Module1.ConfigurationDads(configuration), 85));
		Assert.Equal(10U, Module1.DadGetPort((DAD*)Native.Find(Module1.EditorDads(editor), 1U, 85)));
		Assert.Equal(new uint[] { 7 }, Native.Keys(Module1.EditorAntennas(editor), 113));
		Assert.Equal(new uint[] { 1, 3 }, Native.Keys(Module1.ConfigurationChannels(configuration), 69));
		std.cm first, none;
		Module1.IteratorInit(&first);
		Module1.IteratorInitAlt(&none);
		// The two iterator initialisers are expected to give equal iterators.
		Assert.True(Module1.IteratorEquals(&first, &none));
		*(int*)&first = *(int*)*(int*)((nint)Module1.EditorChannels(editor) + 4);
		// The map's head node sits at offset 4, and the head's first word (its left link) points
		// at the smallest key, here channel 1.
		Assert.Equal(1U, *Module1.PairKey(Module1.IteratorValue((std.dv*)&first)));
		Assert.Equal(0.5f, Module1.EncoderGetStep(Module1.ConfigurationEncoder(configuration)));
		Assert.Equal(3U, Module1.GpsGetValue(Module1.EditorGps(editor)));
		Assert.True(Module1.ConfigurationIsComplete(configuration));
		float width, height;
		Module1.ConfigurationGetSize(configuration, &width, &height);
		// No size was set, so both width and height read 0.
		Assert.Equal(new[] { 0f, 0f }, new[] { width, height });
		Module1.ConfigurationDestroy(configuration);
	}

	[Fact]
	public void AnIdAlreadyPresentKeepsItsFirstRecord()
	{
		RadarConfiguration* configuration = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		RadarConfigurationEditor* editor = Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), configuration);
		Module1.EditorAddDad(editor, Dad(1, 10U));
		// A second DAD with id 1 is not inserted: the count stays 1 and the first record's port 10
		// remains.
		Module1.EditorAddDad(editor, Dad(1, 99U));
		Assert.Equal(1U, Native.Count(Module1.ConfigurationDads(configuration)));
		Assert.Equal(10U, Module1.DadGetPort((DAD*)Native.Find(Module1.ConfigurationDads(configuration), 1U, 85)));
	}

	[Fact]
	public void RemovalKeepsTheOrderAndIgnoresMissingIds()
	{
		RadarConfiguration* configuration = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		RadarConfigurationEditor* editor = Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), configuration);
		foreach (int id in new[] { 5, 3, 8, 7, 9, 6 })
		{
			Module1.EditorAddDad(editor, Dad(id, (uint)id));
			Module1.EditorAddAntenna(editor, Module1.AntennaConstruct((Antenna*)Module1.@new(96U), id));
		}
		// Removing the absent id 4 changes nothing, and the remaining keys stay sorted whatever
		// the insertion order.
		Module1.EditorRemoveDad(editor, 4U);
		Module1.EditorRemoveDad(editor, 5U);
		Assert.Equal(new uint[] { 3, 6, 7, 8, 9 }, Native.Keys(Module1.ConfigurationDads(configuration), 85));
		Assert.Equal(6U, Module1.DadGetPort((DAD*)Native.Find(Module1.ConfigurationDads(configuration), 6U, 85)));
		// Removing the smallest and largest keys, 3 and 9, leaves 6, 7 and 8.
		Module1.EditorRemoveDad(editor, 3U);
		Module1.EditorRemoveDad(editor, 9U);
		Assert.Equal(new uint[] { 6, 7, 8 }, Native.Keys(Module1.ConfigurationDads(configuration), 85));
		foreach (uint id in new uint[] { 5, 3, 8, 7, 9, 6 })
		{
			Module1.EditorRemoveAntenna(editor, id);
		}
		// Removing every added id leaves the antenna map empty, with a count of 0.
		Assert.Empty(Native.Keys(Module1.ConfigurationAntennas(configuration), 113));
		Assert.Equal(0U, Native.Count(Module1.ConfigurationAntennas(configuration)));
	}

	[Fact]
	public void AssignedConfigurationsAreIndependentOfTheirSource()
	{
		RadarConfiguration* source = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		RadarConfigurationEditor* editor = Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), source);
		Module1.EditorSetName(editor, Native.Text("source"));
		Module1.EditorAddDad(editor, Dad(1, 10U));
		Module1.EditorAddChannel(editor, Channel(4));
		*(double*)((nint)source + 152) = 2.5;
		RadarConfiguration* target = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		Module1.EditorAddDad(Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), target), Dad(9, 90U));
		// Saves the target's first word, its vtable, to confirm that assignment keeps it.
		int vtable = *(int*)target;

		// Assignment replaces the target's DAD 9 with copies of the source's records; the later
		// edits to the source must not show in the target.
		Module1.ConfigurationAssign(target, source);
		Module1.EditorAddDad(editor, Dad(2, 20U));
		Module1.DadSetPort((DAD*)Native.Find(Module1.ConfigurationDads(source), 1U, 85), 11U);
		Module1.EditorSetName(editor, Native.Text("changed"));
		Assert.Equal(vtable, *(int*)target);
		Assert.Equal("source", Native.Read((void*)((nint)target + 8)));
		Assert.Equal(new uint[] { 1 }, Native.Keys(Module1.ConfigurationDads(target), 85));
		Assert.Equal(10U, Module1.DadGetPort((DAD*)Native.Find(Module1.ConfigurationDads(target), 1U, 85)));
		Assert.Equal(new uint[] { 4 }, Native.Keys(Module1.ConfigurationChannels(target), 69));
		float width, height;
		Module1.ConfigurationGetSize(target, &width, &height);
		// Width is read from the double at offset 152, so the 2.5 stored in the source arrives in
		// the copy as 2.5f.
		Assert.Equal(2.5f, width);

		// Self-assignment leaves the name and DADs as they were.
		Module1.ConfigurationAssign(target, target);
		Assert.Equal("source", Native.Read((void*)((nint)target + 8)));
		Assert.Equal(new uint[] { 1 }, Native.Keys(Module1.ConfigurationDads(target), 85));
	}

	[Fact]
	public void CustomConfigurationCopiesOverridesAndSharesItsBase()
	{
		CustomRadarConfiguration* custom = Module1.CustomConfigurationConstruct((CustomRadarConfiguration*)Module1.@new(184U));
		Assert.False(Module1.CustomOverrideA(custom) || Module1.CustomIsEncoderStepOverridden(custom) || Module1.CustomOverrideC(custom) || Module1.CustomOverrideD(custom) || Module1.CustomOverrideE(custom));
		// A new custom configuration has all five flags false and a zeroed pointer and control
		// block in its shared pointer at 168.
		Assert.Equal(0L, *(long*)((nint)custom + 168));

		RadarConfiguration* shared = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		Module1.SharedConfigurationConstruct((void*)((nint)custom + 168), shared);
		Module1.EditorSetName(Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), (RadarConfiguration*)custom), Native.Text("custom"));
		// Sets the encoder step; the following byte write at 180 sets the flag that
		// CustomOverrideE reads.
		Module1.CustomSetEncoderStep(custom, 0.25f);
		*(sbyte*)((nint)custom + 180) = 1;

		CustomRadarConfiguration* copy = Module1.CustomConfigurationConstruct((CustomRadarConfiguration*)Module1.@new(184U));
		Module1.CustomConfigurationAssign(copy, custom);
		Assert.True(Module1.CustomIsEncoderStepOverridden(copy) && Module1.CustomOverrideE(copy) && !Module1.CustomOverrideA(copy));
		Assert.Equal(0.25f, Module1.EncoderGetStep(Module1.ConfigurationEncoder((RadarConfiguration*)copy)));
		Assert.Equal("custom", Native.Read((void*)((nint)copy + 8)));
		// The copy points at the same shared configuration rather than a clone of it.
		Assert.True(Module1.SharedConfigurationGet((std.tr1.shared_ptr_CustomRadarConfiguration*)((nint)copy + 168)) == (CustomRadarConfiguration*)shared);
		int block = *(int*)((nint)custom + 172);
		// The control block's use count at offset 4 is 2, one for the source and one for the copy.
		Assert.Equal(2, *(int*)((nint)block + 4));

		Module1.CustomConfigurationAssign(copy, copy);
		Assert.Equal(2, *(int*)((nint)block + 4));
		Module1.CustomConfigurationDestroy(custom);
		// Self-assignment left the count at 2; destroying the source drops it to 1, and the copy
		// still points at the shared configuration.
		Assert.Equal(1, *(int*)((nint)block + 4));
		Assert.True(Module1.SharedConfigurationPointer((std.tr1.shared_ptr_RadarConfiguration*)((nint)copy + 168)) == shared);
	}

	[Fact]
	public void ReleasingASharedConfigurationDestroysItWithItsLastOwner()
	{
		std.tr1.shared_ptr_RadarConfiguration* empty = (std.tr1.shared_ptr_RadarConfiguration*)Module1.@new(8U);
		*(long*)empty = 0L;
		// Releasing an empty shared pointer through either pointer type is expected to do nothing.
		Module1.SharedConfigurationRelease(empty);
		Module1.SharedConfigurationRelease((std.tr1.shared_ptr_CustomRadarConfiguration*)empty);

		CustomRadarConfiguration* custom = Module1.CustomConfigurationConstruct((CustomRadarConfiguration*)Module1.@new(184U));
		std.tr1.shared_ptr_CustomRadarConfiguration* owner = (std.tr1.shared_ptr_CustomRadarConfiguration*)Module1.@new(8U);
		Module1.SharedConfigurationConstruct(owner, custom);
		std.tr1.shared_ptr_RadarConfiguration* second = (std.tr1.shared_ptr_RadarConfiguration*)Module1.@new(8U);
		*(long*)second = 0L;
		// Gives the configuration a second owner, so it is still reachable as a custom
		// configuration after the first owner releases it.
		Module1.SharedConfigurationAssign(second, (std.tr1.shared_ptr_RadarConfiguration*)owner);
		Module1.SharedConfigurationRelease(owner);
		Assert.True(Module1.CustomConfigurationIsCustom((CustomRadarConfiguration*)Module1.SharedConfigurationGet(second)));
		Module1.SharedConfigurationRelease(second);
		// Releasing the last owner destroys and frees the 184-byte configuration, so the next
		// 184-byte @new returns its address.
		Assert.Equal((nint)custom, (nint)Module1.@new(184U));
	}
}

/*
 * Checks that each configuration record returns what its setters stored, what its reset keeps and
 * clears, and the values derived from its fields. Records are built in raw blocks from
 * Module1.@new and driven only through Module1 calls. Most checks compare object arrays, so each
 * value must match both in value and in its boxed type.
 */
using System;
using GPRConfiguration;
using Xunit;

public unsafe class RecordTests
{
	[Fact]
	public void RadarRecordsKeepWhatIsSetOnThem()
	{
		RTX* rtx = Module1.RtxConstruct((RTX*)Module1.@new(24U), 7);
		Module1.RtxSetFrequency(rtx, 400U);
		Module1.RtxSetPosition(rtx, 1f, 2f, 3f);
		Module1.RtxSetValue(rtx, 0.5f);
		// Boxed values are compared with their types, so 7 (int) and 400U (uint) must match each
		// getter's return type exactly.
		Assert.Equal(new object[] { 7, 400U, 1f, 2f, 3f, 0.5f }, new object[] { Module1.RtxGetId(rtx), Module1.RtxGetFrequency(rtx), Module1.RtxGetX(rtx), Module1.RtxGetY(rtx), Module1.RtxGetZ(rtx), Module1.RtxGetValue(rtx) });

		Antenna* antenna = Module1.AntennaConstruct((Antenna*)Module1.@new(96U), 4);
		Module1.AntennaSetName(antenna, Native.Text("left front"));
		Module1.AntennaSetDadId(antenna, 2U);
		Module1.AntennaSetType(antenna, 3);
		Module1.AntennaSetAngle(antenna, 45f);
		Module1.AntennaSetPosition(antenna, 0.1f, 0.2f, 0.3f);
		Module1.AntennaSetSize(antenna, 0.6f, 0.4f);
		// The name is read straight from offset 4 of the antenna instead of through a getter.
		Assert.Equal("left front", Native.Read((void*)((nint)antenna + 4)));
		// The type is set as 3 and expected back as 3U, so its getter returns an unsigned value.
		Assert.Equal(new object[] { 4U, 2U, 3U, 45f, 0.1f, 0.2f, 0.3f, 0.6f, 0.4f }, new object[] { Module1.AntennaGetId(antenna), Module1.AntennaGetDadId(antenna), Module1.AntennaGetType(antenna), Module1.AntennaGetAngle(antenna), Module1.AntennaGetX(antenna), Module1.AntennaGetY(antenna), Module1.AntennaGetZ(antenna), Module1.AntennaGetWidth(antenna), Module1.AntennaGetHeight(antenna) });

		// No constructor runs for Array here; the id is written straight into the first int of a
		// raw 56-byte block.
		GPRConfiguration.Array* array = (GPRConfiguration.Array*)Module1.@new(56U);
		*(int*)array = 9;
		Module1.ArraySetFrequency(array, 1600U);
		Module1.ArraySetVertical(array, true);
		Assert.Equal(new object[] { 9, 1600U, true }, new object[] { Module1.ArrayGetId(array), Module1.ArrayGetFrequency(array), Module1.ArrayIsVertical(array) });

		Channel* channel = Module1.ChannelConstruct((Channel*)Module1.@new(52U), 3, 1);
		Module1.ChannelSetValue(channel, 11);
		Module1.ChannelSetSamples(channel, 512);
		Module1.ChannelSetTimeWindow(channel, 80);
		Module1.ChannelSetInterleave(channel, true);
		Module1.ChannelSetInterleaveAlt(channel, false);
		Module1.ChannelSetOn(channel, true);
		Module1.ChannelSetBistatic(channel, true);
		Module1.ChannelSetTx(channel, 4U, 1U);
		Module1.ChannelSetRx(channel, 5U, 2U);
		Module1.ChannelSetPosition(channel, 1f, 2f, 3f);
		std.cd tx, rx;
		// The tx and rx getters fill a std.cd through a pointer. Read as one long, SetTx(4, 1)
		// gives 4 in the low half and 1 in the high half: 4L | 1L << 32.
		Module1.ChannelGetTx(channel, &tx);
		Module1.ChannelGetRx(channel, &rx);
		Assert.Equal(new object[] { 3, 1, 11, 512, 80, true, false, true, true, 4L | 1L << 32, 5L | 2L << 32, 1f, 2f, 3f }, new object[] { Module1.ChannelGetId(channel), Module1.ChannelGetDadId(channel), Module1.ChannelGetValue(channel), Module1.ChannelGetSamples(channel), Module1.ChannelGetTimeWindow(channel), Module1.ChannelGetInterleave(channel), Module1.ChannelGetInterleaveAlt(channel), Module1.ChannelIsOn(channel), Module1.ChannelIsBistatic(channel), *(long*)&tx, *(long*)&rx, Module1.ChannelGetX(channel), Module1.ChannelGetY(channel), Module1.ChannelGetZ(channel) });

		DAD* dad = Module1.DadConstruct((DAD*)Module1.@new(68U), 6);
		Module1.DadSetIp(dad, Native.Text("127.0.0.1"));
		Module1.DadSetPort(dad, 23000U);
		Module1.DadSetType(dad, 2);
		Module1.DadSetFirstKHz(dad, 100f);
		Module1.DadSetSecondKHz(dad, 30f);
		Module1.DadSetFirstDeg(dad, 10f);
		Module1.DadSetSecondDeg(dad, 20f);
		Module1.DadSetNanoseconds(dad, 1);
		Module1.DadSetMicroseconds(dad, 2);
		Module1.DadSetMilliseconds(dad, 3);
		Module1.DadSetFlagA(dad, true);
		Module1.DadSetFlagB(dad, false);
		Module1.DadSetFlagC(dad, true);
		Module1.DadSetValue(dad, 77);
		// Read is given the DAD pointer itself, so the IP string sits at offset 0 of the record.
		Assert.Equal("127.0.0.1", Native.Read(dad));
		// The three time parts and the value come back as ushort.
		Assert.Equal(new object[] { 6, 2, 23000U, 100f, 30f, 10f, 20f, (ushort)1, (ushort)2, (ushort)3, true, false, true, (ushort)77 }, new object[] { Module1.DadGetId(dad), Module1.DadGetType(dad), Module1.DadGetPort(dad), Module1.DadGetFirstKHz(dad), Module1.DadGetSecondKHz(dad), Module1.DadGetFirstDeg(dad), Module1.DadGetSecondDeg(dad), Module1.DadGetNanoseconds(dad), Module1.DadGetMicroseconds(dad), Module1.DadGetMilliseconds(dad), Module1.DadGetFlagA(dad), Module1.DadGetFlagB(dad), Module1.DadGetFlagC(dad), Module1.DadGetValue(dad) });

		Encoder* encoder = Module1.EncoderConstruct((Encoder*)Module1.@new(16U));
		Module1.EncoderSetStep(encoder, 0.01f);
		Module1.EncoderSetPosition(encoder, 4f, 5f);
		Module1.EncoderSetEnabled(encoder, true);
		Assert.Equal(new object[] { 0.01f, 4f, 5f, true }, new object[] { Module1.EncoderGetStep(encoder), Module1.EncoderGetX(encoder), Module1.EncoderGetY(encoder), Module1.EncoderIsEnabled(encoder) });

		GPS* gps = Module1.GpsConstruct((GPS*)Module1.@new(20U));
		// A freshly constructed GPS is neither on nor valid.
		Assert.False(Module1.GpsIsOn(gps) || Module1.GpsIsValid(gps));
		Module1.GpsSetValue(gps, 12U);
		Module1.GpsSetPosition(gps, 7f, 8f, 9f);
		Module1.GpsSetOn(gps, true);
		Module1.GpsSetValid(gps, true);
		Assert.Equal(new object[] { 12U, 7f, 8f, 9f, true, true }, new object[] { Module1.GpsGetValue(gps), Module1.GpsGetX(gps), Module1.GpsGetY(gps), Module1.GpsGetZ(gps), Module1.GpsIsOn(gps), Module1.GpsIsValid(gps) });
	}

	[Fact]
	public void ResetsMarkRecordsUnusedAndKeepTheRest()
	{
		RTX* rtx = Module1.RtxConstruct((RTX*)Module1.@new(24U), 7);
		Module1.RtxSetFrequency(rtx, 400U);
		Module1.RtxSetPosition(rtx, 1f, 2f, 3f);
		Module1.RtxReset(rtx);
		// The reset sets the id to -1 but keeps the frequency and position.
		Assert.Equal(new object[] { -1, 400U, 1f, 2f, 3f }, new object[] { Module1.RtxGetId(rtx), Module1.RtxGetFrequency(rtx), Module1.RtxGetX(rtx), Module1.RtxGetY(rtx), Module1.RtxGetZ(rtx) });

		Channel* channel = Module1.ChannelConstruct((Channel*)Module1.@new(52U), 3, 1);
		Module1.ChannelSetSamples(channel, 512);
		Module1.ChannelSetOn(channel, true);
		Module1.ChannelSetBistatic(channel, true);
		Module1.ChannelSetTx(channel, 4U, 1U);
		Module1.ChannelSetRx(channel, 5U, 2U);
		Module1.ChannelReset(channel);
		std.cd tx, rx;
		Module1.ChannelGetTx(channel, &tx);
		Module1.ChannelGetRx(channel, &rx);
		// The channel reset sets both ids to -1, clears bistatic and zeroes both the tx and the rx
		// pair, while samples and the on flag stay.
		Assert.Equal(new object[] { -1, -1, false, 0L, 0L, 512, true }, new object[] { Module1.ChannelGetId(channel), Module1.ChannelGetDadId(channel), Module1.ChannelIsBistatic(channel), *(long*)&tx, *(long*)&rx, Module1.ChannelGetSamples(channel), Module1.ChannelIsOn(channel) });
	}

	[Fact]
	public void DadRulesFollowItsFrequenciesAndType()
	{
		DAD* dad = Module1.DadConstruct((DAD*)Module1.@new(68U), 1);
		Module1.DadSetFirstKHz(dad, 100f);
		Module1.DadSetSecondKHz(dad, 30f);
		// 100 over 30 gives 3 and -100 over 30 gives -3, so the ratio drops the fraction and keeps
		// the sign.
		Assert.Equal(3, Module1.DadGetKHzRatio(dad));
		Module1.DadSetFirstKHz(dad, -100f);
		Assert.Equal(-3, Module1.DadGetKHzRatio(dad));

		Module1.DadSetType(dad, 2);
		Module1.DadSetValue(dad, 0);
		// Type 2 gives multiplier 1 and type 3 gives 2. The type-three check is true only while
		// the type is 3 and the value is 0.
		Assert.Equal((ushort)1, Module1.DadGetMultiplier(dad));
		Assert.False(Module1.DadIsTypeThreeWithoutValue(dad));
		Module1.DadSetType(dad, 3);
		Assert.Equal((ushort)2, Module1.DadGetMultiplier(dad));
		Assert.True(Module1.DadIsTypeThreeWithoutValue(dad));
		Module1.DadSetValue(dad, 5);
		Assert.False(Module1.DadIsTypeThreeWithoutValue(dad));
	}

	[Fact]
	public void EncoderCountsItsDirectionOnlyWhileEnabled()
	{
		// The encoder is left unconstructed in a raw 16-byte block.
		Encoder* encoder = (Encoder*)Module1.@new(16U);
		Module1.EncoderSetClockwise(encoder, false);
		Module1.EncoderSetEnabled(encoder, false);
		// While disabled, IsClockwise reports true even after false was set.
		Assert.True(Module1.EncoderIsClockwise(encoder));
		Module1.EncoderSetEnabled(encoder, true);
		// Once enabled, it reports the stored direction, here the false set earlier, and follows
		// later sets.
		Assert.False(Module1.EncoderIsClockwise(encoder));
		Module1.EncoderSetClockwise(encoder, true);
		Assert.True(Module1.EncoderIsClockwise(encoder));
	}

	[Fact]
	public void PlainHelpersReadBytesAsUnsignedAndLayoutsInOrder()
	{
		sbyte* left = stackalloc sbyte[] { 65, -56, 0 };
		sbyte* right = stackalloc sbyte[] { 65, 66, 0 };
		// Left's second byte -56 is read as unsigned 200, which is above 'B' (66), so left
		// compares greater. Comparing only 1 byte sees 'A' on both sides and gives 0.
		Assert.Equal(1, Module1.CompareChars(left, right, 2U));
		Assert.Equal(-1, Module1.CompareChars(right, left, 2U));
		Assert.Equal(0, Module1.CompareChars(left, right, 1U));

		Guid expected = Guid.NewGuid();
		byte[] bytes = expected.ToByteArray();
		fixed (byte* guid = bytes)
		{
			// ToGuid must rebuild the same Guid from the 16 bytes laid out in Guid.ToByteArray
			// order.
			Assert.Equal(expected, Module1.ToGuid((_GUID*)guid));
		}

		int state = 1;
		sbyte* output = (sbyte*)Module1.@new(4U);
		// next starts at 1, so the check below shows that the call overwrote it with the start of
		// output.
		sbyte* next = (sbyte*)1;
		Assert.Equal(0, Module1.CodecvtDoUnshift(null, &state, output, output + 4, &next));
		Assert.Equal((int)output, *(int*)&next);
		state = 0x10002;
		Assert.Equal(2, Module1.CodecvtDoUnshift(null, &state, output, output + 4, &next));
	}
}

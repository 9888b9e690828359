/*
 * Drives Module1's native list and string routines through raw pointers. Helpers build vector
 * headers and records from Module1.@new, and each test reads the results back at fixed byte
 * offsets: first pointer at 0, last at 4, string capacity at 20, 52-byte channels, 24-byte
 * transmitters, 96-byte antennas and 32-byte string slots. Several tests push or assign an element
 * that lives inside the target's own block, so the routines must take the value before they
 * reallocate. SEHException is how a native exception reaches managed code, and it is expected for
 * out-of-range positions and oversized reserves.
 */
using System.Runtime.InteropServices;
using GPRConfiguration;
using Xunit;

public unsafe class ListTextTests
{
	/// <summary>
	/// Returns a 16-byte vector header with first, last and end zeroed, which the routines read as
	/// an empty vector; the fourth word is left as allocated.
	/// </summary>
	private static void* Vector()
	{
		int* vector = (int*)Module1.@new(16U);
		vector[0] = vector[1] = vector[2] = 0;
		return vector;
	}

	private static Channel* Channel(int id)
	{
		return Module1.ChannelConstruct((Channel*)Module1.@new(52U), id, 1);
	}

	/// <summary>
	/// The count comes from VectorSize with a 52-byte stride, and element i sits at the first
	/// pointer plus i*52, so i=2 reads first+104.
	/// </summary>
	private static int[] ChannelIds(std.vector_Channel* vector)
	{
		int[] ids = new int[Module1.VectorSize(vector, 52U)];
		for (int i = 0; i < ids.Length; i++)
		{
			ids[i] = Module1.ChannelGetId((Channel*)(*(int*)vector + i * 52));
		}
		return ids;
	}

	private static std.vector_Channel* Channels(params int[] ids)
	{
		std.vector_Channel* vector = (std.vector_Channel*)Vector();
		foreach (int id in ids)
		{
			Module1.ChannelVectorPushBack(vector, Channel(id));
		}
		return vector;
	}

	[Fact]
	public void PushBackCopiesValuesAndItsOwnElementAcrossAGrow()
	{
		std.vector_Channel* vector = Channels(1, 2, 3);
		// Three pushes into an empty vector are expected to leave the capacity at exactly 3, so
		// the next push has to reallocate.
		Assert.Equal(3U, Module1.VectorCapacity(vector, 52U));
		int block = *(int*)vector;
		// Pushes element 1 of the full vector itself. The block moves, yet the new last element
		// must still read id 2, so the value has to be taken before the old block is released.
		Module1.ChannelVectorPushBack(vector, (Channel*)(block + 52));
		Assert.NotEqual(block, *(int*)vector);
		Assert.Equal(new[] { 1, 2, 3, 2 }, ChannelIds(vector));

		std.vector_uint* numbers = (std.vector_uint*)Vector();
		uint value = 5U;
		Module1.UIntVectorPushBack(numbers, &value);
		// Both pushes pass pointers into the vector's own block; after the third push, the element
		// at offset 8 must still be 5.
		Module1.UIntVectorPushBack(numbers, (uint*)*(int*)numbers);
		Module1.UIntVectorPushBack(numbers, (uint*)(*(int*)numbers + 4));
		Assert.Equal(3U, Module1.VectorSize(numbers, 4U));
		Assert.Equal(5U, *(uint*)(*(int*)numbers + 8));
	}

	[Fact]
	public void ChannelAssignmentCoversEachCase()
	{
		std.vector_Channel* target = Channels(1, 2, 3);
		int block = *(int*)target;
		// This assignment shrinks the vector from 3 elements to 2.
		Module1.ChannelVectorAssign(target, Channels(7, 8));
		Assert.Equal(new[] { 7, 8 }, ChannelIds(target));
		// Growing back to 3 fits the capacity of 3 kept from the first fill, so the block address
		// must not change.
		Module1.ChannelVectorAssign(target, Channels(4, 5, 6));
		Assert.Equal(new[] { 4, 5, 6 }, ChannelIds(target));
		Assert.Equal(block, *(int*)target);
		// Five elements exceed that capacity, and the new block is expected to hold exactly 5.
		Module1.ChannelVectorAssign(target, Channels(1, 2, 3, 4, 5));
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ChannelIds(target));
		Assert.Equal(5U, Module1.VectorCapacity(target, 52U));
		Module1.ChannelVectorAssign(target, target);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ChannelIds(target));
		// Assigning an empty vector clears the elements but keeps capacity 5.
		Module1.ChannelVectorAssign(target, (std.vector_Channel*)Vector());
		Assert.Empty(ChannelIds(target));
		Assert.Equal(5U, Module1.VectorCapacity(target, 52U));
	}

	[Fact]
	public void ChannelsGrowByHalfOrToWhatIsAskedFor()
	{
		std.vector_Channel* vector = (std.vector_Channel*)Vector();
		Assert.True(Module1.ChannelVectorAllocate(vector, 10U));
		// With capacity 10, growth by half gives 10 + 10/2 = 15, which beats the requested 1.
		Assert.Equal(15U, Module1.ChannelVectorGrowTo(vector, 1U));
		// A request of 20 exceeds 15, so the request itself is returned.
		Assert.Equal(20U, Module1.ChannelVectorGrowTo(vector, 20U));
		// A zero-size allocation returns false and leaves the first pointer null.
		Assert.False(Module1.ChannelVectorAllocate(vector, 0U));
		Assert.Equal(0, *(int*)vector);
	}

	[Fact]
	public void ChannelRangesAreFilledCopiedAndMoved()
	{
		std.vector_Channel* vector = Channels(1, 2, 3);
		Channel* block = (Channel*)Module1.@new(52U * 3U);
		// Fills three raw slots with copies of channel 6 and returns the end, 3*52 = 156 bytes
		// past the block.
		Channel* end = Module1.ChannelVectorFill(vector, block, 3U, Channel(6));
		Assert.Equal(3 * 52, (int)((nint)end - (nint)block));
		Assert.Equal(6, Module1.ChannelGetId((Channel*)((nint)block + 104)));
		// These 4-byte iterators are filled by copying the vector's raw first and last pointers
		// into them.
		std.cc first, last;
		*(int*)&first = *(int*)vector;
		*(int*)&last = *(int*)((nint)vector + 4);
		Module1.ChannelVectorCopyRange(vector, first, last, block);
		Assert.Equal(2, Module1.ChannelGetId((Channel*)((nint)block + 52)));
		Channel* moved = (Channel*)Module1.@new(52U * 3U);
		// Moving three channels into fresh memory returns moved+156, and slot 2 (offset 104)
		// carries id 3 from the copied range.
		Assert.True(Module1.ChannelVectorUninitializedMove(vector, block, end, moved) == (Channel*)((nint)moved + 156));
		Assert.Equal(3, Module1.ChannelGetId((Channel*)((nint)moved + 104)));

		RTX* transmitters = (RTX*)Module1.@new(48U);
		// Only the second of two 24-byte transmitters is constructed, at offset 24; its frequency
		// of 900 must survive the move.
		Module1.RtxSetFrequency(Module1.RtxConstruct((RTX*)((nint)transmitters + 24), 2), 900U);
		RTX* movedTransmitters = (RTX*)Module1.@new(48U);
		Module1.RtxVectorUninitializedMove(null, transmitters, (RTX*)((nint)transmitters + 48), movedTransmitters);
		Assert.Equal(900U, Module1.RtxGetFrequency((RTX*)((nint)movedTransmitters + 24)));
	}

	[Fact]
	public void AntennaAndStringListsOwnTheirCopies()
	{
		std.vector_Antenna* antennas = (std.vector_Antenna*)Vector();
		Antenna* antenna = Module1.AntennaConstruct((Antenna*)Module1.@new(96U), 1);
		Module1.AntennaSetName(antenna, Native.Text("first antenna name"));
		Module1.AntennaVectorPushBack(antennas, antenna);
		// Pushes element 0 of the same vector, so the source sits in the old block while the
		// vector grows.
		Module1.AntennaVectorPushBack(antennas, (Antenna*)*(int*)antennas);
		Module1.AntennaSetName(antenna, Native.Text("changed"));
		Module1.AntennaSetName((Antenna*)*(int*)antennas, Native.Text("changed too"));
		// Element 1 starts 96 bytes in, and an antenna's name string sits 4 bytes into it;
		// renaming the original and element 0 must not reach it.
		Assert.Equal("first antenna name", Native.Read((void*)(*(int*)antennas + 96 + 4)));
		Module1.AntennaVectorTidy(antennas);
		Assert.Equal(0, *(int*)antennas);

		std.ff* strings = (std.ff*)Vector();
		std.ew* text = (std.ew*)Module1.@new(32U);
		Module1.StringConstructEmpty((std.basic_string_char*)text);
		// Twenty-four characters exceed the 15-character inline buffer, so every copy needs its
		// own heap text.
		Module1.StringAssign((std.basic_string_char*)text, Native.Text("a string of twenty chars"));
		Module1.StringVectorPushBack(strings, text);
		Module1.StringVectorPushBack(strings, (std.ew*)*(int*)strings);
		Module1.StringVectorPushBack(strings, (std.ew*)(*(int*)strings + 32));
		// After the source string is tidied, element 2 at 64 = 2*32 must still read the full text.
		Module1.StringTidy(text);
		Assert.Equal(3U, Module1.VectorSize(strings, 32U));
		Assert.Equal("a string of twenty chars", Native.Read((void*)(*(int*)strings + 64)));
		Module1.StringVectorTidy(strings);
		Assert.Equal(0, *(int*)((nint)strings + 4));
	}

	[Fact]
	public void NarrowStringsAssignMoveAndCompare()
	{
		std.basic_string_char* inline15 = Native.Text("fifteen chars..");
		std.basic_string_char* heap16 = Native.Text("sixteen chars...");
		// Fifteen characters fit inline and report capacity 15; sixteen move to the heap with a
		// capacity of at least 16.
		Assert.Equal(15, *(int*)((nint)inline15 + 20));
		Assert.True(*(int*)((nint)heap16 + 20) >= 16);
		Assert.Equal("sixteen chars...", Native.Read(heap16));

		std.basic_string_char* text = Native.Text("0123456789abcdefghij");
		// The source points 14 characters into the string's own text, so source and destination
		// overlap; the result is efghij.
		Module1.StringAssign(text, Module1.StringData(text, 1) + 14);
		Assert.Equal("efghij", Native.Read(text));
		// Takes a substring of itself at position 2 with length 3: efghij gives ghi.
		Module1.StringAssign(text, text, 2U, 3U);
		Assert.Equal("ghi", Native.Read(text));
		Module1.StringAssign(text, heap16);
		Assert.Equal("sixteen chars...", Native.Read(text));
		// Position 16 is past the source's length of 15, which raises a native exception.
		Assert.Throws<SEHException>(() => Module1.StringAssign(text, inline15, 16U, 1U));

		int heapData = *(int*)heap16;
		std.basic_string_char* target = Native.Text("x");
		Module1.StringMoveAssign(target, heap16);
		// Move-assign takes over the heap pointer and resets the source to empty with the inline
		// capacity of 15.
		Assert.Equal(heapData, *(int*)target);
		Assert.Equal("", Native.Read(heap16));
		Assert.Equal(15, *(int*)((nint)heap16 + 20));
		Module1.StringMove(target, inline15);
		Assert.Equal("fifteen chars..", Native.Read(target));
		Assert.Equal(15, *(int*)((nint)target + 20));

		Assert.True(Module1.StringCompare(Native.Text("abc"), Native.Text("abd")) < 0);
		Assert.True(Module1.StringCompare(Native.Text("abc"), Native.Text("ab")) > 0);
		// Expects the non-ASCII first byte to compare above z, as an unsigned byte comparison
		// does.
		Assert.True(Module1.StringCompare(Native.Text("\u00e9"), Native.Text("z")) > 0);
		Assert.True(Module1.StringEquals(Native.Text("same"), Native.Text("same")));
		Assert.False(Module1.StringNotEquals(Native.Text("same"), Module1.StringData(Native.Text("same"), 1)));
		Assert.True(Module1.StringNotEquals(Native.Text("same"), Module1.StringData(Native.Text("samE"), 1)));
		Assert.True(Module1.StringLess(null, Native.Text("ab"), Native.Text("abc")));
		Assert.False(Module1.StringLess(null, Native.Text("abc"), Native.Text("abc")));
	}

	[Fact]
	public void StringInsideStopsAtTheTerminator()
	{
		std.basic_string_char* text = Native.Text("abc");
		sbyte* data = Module1.StringData(text, 1);
		// Positions 0 to 2 of abc are inside; position 3 (the terminator), one before the start,
		// and null are not.
		Assert.True(Module1.StringInside(text, data) && Module1.StringInside(text, data + 2));
		Assert.False(Module1.StringInside(text, data + 3) || Module1.StringInside(text, data - 1) || Module1.StringInside(text, null));
		std.basic_string_wchar* wide = Native.WideText("abcdefghij");
		ushort* wideData = Module1.WideStringData(wide);
		// Ten wide characters exceed the 7-character inline buffer, so the same rule is checked on
		// heap text: index 9 is inside, index 10 is not.
		Assert.True(Module1.StringInside(wide, wideData + 9));
		Assert.False(Module1.StringInside(wide, wideData + 10));
	}

	[Fact]
	public void WideStringsGrowFindAndMove()
	{
		std.basic_string_wchar* seven = Native.WideText("seven..");
		std.basic_string_wchar* eight = Native.WideText("eight...");
		Assert.Equal(7, *(int*)((nint)seven + 20));
		Assert.True(*(int*)((nint)eight + 20) >= 8);
		std.basic_string_wchar* copy = Module1.WideStringMoveConstruct((std.basic_string_wchar*)Module1.@new(28U), eight);
		Assert.Equal("eight...", Native.ReadWide(copy));

		fixed (char* letters = "gi")
		{
			// In eight..., i is at 1 and g at 2, so the last of either is 2; searching back from 1
			// finds i at 1.
			Assert.Equal(2U, Module1.WideStringFindLastOf(copy, (ushort*)letters, uint.MaxValue));
			Assert.Equal(1U, Module1.WideStringFindLastOf(copy, (ushort*)letters, 1U));
		}
		fixed (char* none = "xyz")
		{
			Assert.Equal(uint.MaxValue, Module1.WideStringFindLastOf(copy, (ushort*)none, uint.MaxValue));
		}
		Assert.Equal(uint.MaxValue, Module1.WideStringFindLastOf(copy, null, 3U, 0U));

		// Writes X over positions 1 to 3, then cuts the length to 5, so seven.. becomes sXXXn.
		Module1.WideStringFill(seven, 1U, 3U, 'X');
		Module1.WideStringEos(seven, 5U);
		Assert.Equal("sXXXn", Native.ReadWide(seven));
		Module1.WideStringReserve(seven, 40U);
		Assert.True(*(int*)((nint)seven + 20) >= 40);
		Assert.Equal("sXXXn", Native.ReadWide(seven));
		// A request for 6 while 5 characters are held returns the string to the inline capacity of
		// 7 without losing text.
		Module1.WideStringReserve(seven, 6U);
		Assert.Equal(7, *(int*)((nint)seven + 20));
		Assert.Equal("sXXXn", Native.ReadWide(seven));
		Assert.Throws<SEHException>(() => Module1.WideStringReserve(seven, int.MaxValue));

		int heapData = *(int*)eight;
		Module1.WideStringMoveAssign(seven, eight);
		Assert.Equal(heapData, *(int*)seven);
		Assert.Equal("", Native.ReadWide(eight));
		Module1.WideStringMoveAssign(eight, Native.WideText("short"));
		Assert.Equal("short", Native.ReadWide(eight));
		Module1.WideStringTidy(seven);
		// Tidy returns the string to the inline capacity of 7.
		Assert.Equal(7, *(int*)((nint)seven + 20));
	}
}

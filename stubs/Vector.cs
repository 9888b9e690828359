// Stand-in for the Microsoft C++ library's (VS2010) vector members that Module1 calls, for
// channels (52 bytes), unsigned ints, antennas (96 bytes) and 32-byte strings: first 0, last 4,
// end 8, allocator 12.
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The room a vector has, in elements of elementSize bytes.
	/// </summary>
	unsafe internal static uint VectorCapacity(void* h, uint elementSize)
	{
		return (uint)((*(int*)((nint)h + 8) - *(int*)h) / (int)elementSize);
	}

	unsafe internal static uint VectorSize(void* h, uint elementSize)
	{
		return (uint)((*(int*)((nint)h + 4) - *(int*)h) / (int)elementSize);
	}

	/// <summary>
	/// _Reserve(count): fails past max size, and else grows to the growth rule's capacity only
	/// when count more elements would not fit. The elements are moved to the new block, the old
	/// ones destroyed and their block freed.
	/// </summary>
	unsafe internal static void VectorReserveMore(void* h, uint count, uint elementSize, uint grownCapacity, delegate*<void*, void*, void*, void*, void*> moveRange, delegate*<void*, void*, void> destroyRange)
	{
		uint maxSize = uint.MaxValue / elementSize;
		uint size = VectorSize(h, elementSize);
		if (maxSize - count < size)
		{
			RaiseLengthError("vector<T> too long");
		}
		size += count;
		if (VectorCapacity(h, elementSize) < size)
		{
			uint capacity = grownCapacity < size ? size : grownCapacity;
			void* block = @new(capacity * elementSize);
			if (block == null)
			{
				throw new System.OutOfMemoryException();
			}
			// Unlike the library's reserve, which frees the new block and rethrows when moving an
			// element throws, this stub has no handler, so a throwing move leaves the block
			// allocated and the vector unchanged.
			moveRange(h, (void*)*(int*)h, (void*)*(int*)((nint)h + 4), block);
			size = VectorSize(h, elementSize);
			if (*(int*)h != 0)
			{
				destroyRange((void*)*(int*)h, (void*)*(int*)((nint)h + 4));
				delete((void*)*(int*)h);
			}
			OrphanAll((std._Container_base0*)h);
			*(int*)((nint)h + 8) = (int)((nint)block + capacity * elementSize);
			*(int*)((nint)h + 4) = (int)((nint)block + size * elementSize);
			*(int*)h = (int)block;
		}
	}

	/// <summary>
	/// The growth rule of every vector here: half as much again, or all that max size allows.
	/// </summary>
	unsafe internal static uint VectorGrowTo(void* h, uint elementSize)
	{
		uint capacity = VectorCapacity(h, elementSize);
		return uint.MaxValue / elementSize - capacity / 2U < capacity ? 0U : capacity + capacity / 2U;
	}

	unsafe internal static void DestroyNothing(void* first, void* last)
	{
	}

	unsafe internal static void ChannelVectorEraseAll(std.vector_Channel* h)
	{
		// The library's clear erases the range and runs each element's destructor; this stub only
		// sets last back to first and destroys nothing.
		OrphanAll((std._Container_base0*)h);
		*(int*)((nint)h + 4) = *(int*)h;
	}

	/// <summary>
	/// _Buy(count): a new empty block for count channels; false, with no block, for 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ChannelVectorAllocate(std.vector_Channel* h, uint count)
	{
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
		if (count == 0U)
		{
			return false;
		}
		if (uint.MaxValue / 52U < count)
		{
			RaiseLengthError("vector<T> too long");
		}
		void* block = @new(count * 52U);
		if (block == null)
		{
			throw new System.OutOfMemoryException();
		}
		*(int*)h = (int)block;
		*(int*)((nint)h + 4) = (int)block;
		*(int*)((nint)h + 8) = (int)((nint)block + count * 52U);
		return true;
	}

	unsafe internal static void* ChannelsMove(void* h, void* first, void* last, void* block)
	{
		return ChannelVectorUninitializedMove((std.vector_Channel*)h, (GPRConfiguration.Channel*)first, (GPRConfiguration.Channel*)last, (GPRConfiguration.Channel*)block);
	}

	unsafe internal static void ChannelVectorReserveMore(std.vector_Channel* h, uint count)
	{
		VectorReserveMore(h, count, 52U, ChannelVectorGrowTo(h, 0U), &ChannelsMove, &DestroyNothing);
	}

	unsafe internal static void* UIntsMove(void* h, void* first, void* last, void* block)
	{
		return UIntVectorMove((std.vector_uint*)h, (uint*)first, (uint*)last, (uint*)block);
	}

	unsafe internal static void UIntVectorReserveMore(std.vector_uint* h, uint count)
	{
		VectorReserveMore(h, count, 4U, VectorGrowTo(h, 4U), &UIntsMove, &DestroyNothing);
	}

	unsafe internal static void* AntennasMove(void* h, void* first, void* last, void* block)
	{
		return AntennaVectorUninitializedMove((std.vector_Antenna*)h, (GPRConfiguration.Antenna*)first, (GPRConfiguration.Antenna*)last, (GPRConfiguration.Antenna*)block);
	}

	unsafe internal static void AntennasDestroy(void* first, void* last)
	{
		for (nint item = (nint)first; item != (nint)last; item += 96)
		{
			AntennaDestroy((GPRConfiguration.Antenna*)item);
		}
	}

	unsafe internal static void AntennaVectorReserveMore(std.vector_Antenna* h, uint count)
	{
		VectorReserveMore(h, count, 96U, VectorGrowTo(h, 96U), &AntennasMove, &AntennasDestroy);
	}

	unsafe internal static void* StringsMove(void* h, void* first, void* last, void* block)
	{
		return StringVectorUninitializedMove((std.ff*)h, (std.ew*)first, (std.ew*)last, (std.ew*)block);
	}

	unsafe internal static void StringsDestroy(void* first, void* last)
	{
		DestroyStrings((std.ew*)first, (std.ew*)last, null, default(std._Nonscalar_ptr_iterator_tag));
	}

	unsafe internal static void StringVectorReserveMore(std.ff* h, uint count)
	{
		VectorReserveMore(h, count, 32U, VectorGrowTo(h, 32U), &StringsMove, &StringsDestroy);
	}

	unsafe internal static void ChannelUninitializedFill(GPRConfiguration.Channel* ptr, uint count, GPRConfiguration.Channel* value, std.ci* allocator, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; count > 0U; count--)
		{
			ConstructAt(allocator, ptr, value);
			ptr = (GPRConfiguration.Channel*)((nint)ptr + 52);
		}
	}

	unsafe internal static GPRConfiguration.Channel* ChannelUninitializedCopy(std.cc first, std.cc last, GPRConfiguration.Channel* ptr, std.ci* allocator, std._Nonscalar_ptr_iterator_tag tag)
	{
		return ChannelUninitializedCopy((GPRConfiguration.Channel*)*(int*)&first, (GPRConfiguration.Channel*)*(int*)&last, ptr, allocator, tag);
	}

	unsafe internal static GPRConfiguration.Channel* ChannelUninitializedCopy(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* ptr, std.ci* allocator, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; first != last; first = (GPRConfiguration.Channel*)((nint)first + 52))
		{
			CopyConstructAt(allocator, ptr, first);
			ptr = (GPRConfiguration.Channel*)((nint)ptr + 52);
		}
		return ptr;
	}

	unsafe internal static GPRConfiguration.Channel* ChannelUninitializedMove(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* ptr, std.ci* allocator, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; first != last; first = (GPRConfiguration.Channel*)((nint)first + 52))
		{
			MoveConstructAt(allocator, ptr, first);
			ptr = (GPRConfiguration.Channel*)((nint)ptr + 52);
		}
		return ptr;
	}

	unsafe internal static GPRConfiguration.RTX* RtxUninitializedMove(GPRConfiguration.RTX* first, GPRConfiguration.RTX* last, GPRConfiguration.RTX* ptr, std.ax* allocator, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		uint byteCount = (uint)((nint)last - (nint)first);
		memmove(ptr, first, byteCount);
		return (GPRConfiguration.RTX*)((nint)ptr + byteCount);
	}

	unsafe internal static GPRConfiguration.Antenna* AntennaUninitializedMove(GPRConfiguration.Antenna* first, GPRConfiguration.Antenna* last, GPRConfiguration.Antenna* ptr, std.gi* allocator, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; first != last; first = (GPRConfiguration.Antenna*)((nint)first + 96))
		{
			ConstructAt(allocator, ptr, first);
			ptr = (GPRConfiguration.Antenna*)((nint)ptr + 96);
		}
		return ptr;
	}

	unsafe internal static std.ew* StringUninitializedMove(std.ew* first, std.ew* last, std.ew* ptr, std.fg* allocator, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; first != last; first = (std.ew*)((nint)first + 32))
		{
			ConstructAt(allocator, ptr, first);
			ptr = (std.ew*)((nint)ptr + 32);
		}
		return ptr;
	}
}

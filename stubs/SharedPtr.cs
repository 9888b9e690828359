// Stand-in for std::tr1::shared_ptr (VS2010): the object at 0, the control block at 4. The
// control block, _Ref_count<T>, has its vtable at 0, the use count at 4, the weak count at 8 and
// the object at 12; its vtable's slots hold the EncodePointer handles of _Destroy, _Delete_this
// and _Get_deleter.
internal partial class Module1
{
	unsafe internal static int* refCountVtable;

	/// <summary>
	/// shared_ptr(object): the first owner of an object that has a virtual destructor.
	/// </summary>
	unsafe internal static void SharedConfigurationConstruct(void* h, void* configuration)
	{
		if (refCountVtable == null)
		{
			int* vtable = (int*)@new(12U);
			vtable[0] = (int)EncodePointer((void*)(delegate*<std.tr1._Ref_count_base*, void>)&RefCountDestroy);
			vtable[1] = (int)EncodePointer((void*)(delegate*<std.tr1._Ref_count_base*, void>)&RefCountDeleteThis);
			vtable[2] = (int)EncodePointer((void*)(delegate*<std.tr1._Ref_count_base*, type_info*, void*>)&GetDeleter);
			refCountVtable = vtable;
		}
		int* block = (int*)@new(16U);
		block[0] = (int)refCountVtable;
		block[1] = 1;
		block[2] = 1;
		block[3] = (int)configuration;
		*(int*)h = (int)configuration;
		*(int*)((nint)h + 4) = (int)block;
	}

	/// <summary>
	/// Deletes the object through its virtual deleting destructor.
	/// </summary>
	unsafe internal static void RefCountDestroy(std.tr1._Ref_count_base* h)
	{
		void* configuration = (void*)*(int*)((nint)h + 12);
		if (configuration != null)
		{
			((delegate*<void*, uint, void*>)VtableSlot(configuration, 0))(configuration, 1U);
		}
	}

	unsafe internal static void RefCountDeleteThis(std.tr1._Ref_count_base* h)
	{
		delete(h);
	}

	/// <summary>
	/// The last owner destroys the object, and the last weak reference the control block.
	/// </summary>
	unsafe internal static void RefCountRelease(std.tr1._Ref_count_base* h)
	{
		if (h != null && InterlockedDecrement((int*)((nint)h + 4)) == 0)
		{
			((delegate*<std.tr1._Ref_count_base*, void>)VtableSlot(h, 0))(h);
			if (InterlockedDecrement((int*)((nint)h + 8)) == 0)
			{
				((delegate*<std.tr1._Ref_count_base*, void>)VtableSlot(h, 1))(h);
			}
		}
	}

	unsafe internal static void PtrBaseDecref(std.tr1._Ptr_base_RadarConfiguration* h)
	{
		RefCountRelease((std.tr1._Ref_count_base*)*(int*)((nint)h + 4));
	}

	unsafe internal static void PtrBaseDecref(std.tr1._Ptr_base_CustomRadarConfiguration* h)
	{
		RefCountRelease((std.tr1._Ref_count_base*)*(int*)((nint)h + 4));
	}

	unsafe internal static std.tr1.shared_ptr_RadarConfiguration* SharedConfigurationAssign(std.tr1.shared_ptr_RadarConfiguration* h, std.tr1.shared_ptr_RadarConfiguration* right)
	{
		int block = *(int*)((nint)right + 4);
		if (block != 0)
		{
			System.Threading.Interlocked.Increment(ref *(int*)((nint)block + 4));
		}
		RefCountRelease((std.tr1._Ref_count_base*)*(int*)((nint)h + 4));
		*(int*)h = *(int*)right;
		*(int*)((nint)h + 4) = block;
		return h;
	}
}

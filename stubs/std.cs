// Stand-in for the layouts of the Microsoft C++ standard library (VS2010, x86) that Module1 names:
// the types only, with the sizes and offsets that the 32-bit library uses. Their members live in
// the managed stand-ins beside this file and in the native ones (msvcp100.c).
using System.Runtime.InteropServices;

namespace std
{
	// Strings: inline buffer or heap pointer at 0, size 16, capacity 20.
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct basic_string_char
	{
	}

	/// <summary>
	/// This stub declares no fields, unlike the library's wide string, so its buffer, size and
	/// capacity can only be reached through byte offsets.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct basic_string_wchar
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct ev
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct ew
	{
	}

	// Vectors: first 0, last 4, end 8, allocator 12.
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct vector_RTX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct vector_Channel
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct vector_uint
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ff
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct vector_Antenna
	{
	}

	// Maps and tree bases: head node 4, size 8.
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct map_uint_RTX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Tree_uint_RTX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct map_uint_DAD
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Tree_uint_DAD
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct map_uint_Antenna
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Tree_uint_Antenna
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct map_uint_Channel
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Tree_uint_Channel
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct map_uint_Array
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Tree_uint_Array
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct map_string_Antenna
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct _Tree_string_Antenna
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct bb
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct dc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct dd
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct df
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct dg
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct gx
	{
	}

	// Tree nodes: left 0, parent 4, right 8, value 12, then colour and is-nil bytes.
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ba
	{
		[StructLayout(LayoutKind.Sequential, Size = 44)]
		internal struct _Node
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct db
	{
		[StructLayout(LayoutKind.Sequential, Size = 88)]
		internal struct _Node
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dq
	{
		[StructLayout(LayoutKind.Sequential, Size = 116)]
		internal struct _Node
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct de
	{
		[StructLayout(LayoutKind.Sequential, Size = 72)]
		internal struct _Node
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct du
	{
		[StructLayout(LayoutKind.Sequential, Size = 76)]
		internal struct _Node
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct gy
	{
		[StructLayout(LayoutKind.Sequential, Size = 140)]
		internal struct _Node
		{
		}
	}

	// Map values and insert pairs: the key first, the mapped value after it.
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct au
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 72)]
	internal struct da
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 100)]
	internal struct dx
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct cz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 60)]
	internal struct dy
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 124)]
	internal struct gz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 72)]
	internal struct ge
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 100)]
	internal struct gf
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct gg
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 60)]
	internal struct gh
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 124)]
	internal struct gv
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cd
	{
	}

	// Iterators: one node or element pointer.
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct u
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct at
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ck
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cl
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cm
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct dv
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct dw
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct dz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ea
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct gn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ha
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct az
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cu
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cx
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct dn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ds
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct gu
	{
	}

	// Allocators, comparators and tags.
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ab
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct go
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ax
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct bd
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ci
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct cj
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct di
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dj
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dk
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dl
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dm
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dp
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct dt
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct fg
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct gi
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct gw
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct hb
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Nonscalar_ptr_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Bool_struct
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Container_base0
	{
	}

	// Streams. A stream's size counts its virtual base basic_ios (72 bytes) at the end.
	[StructLayout(LayoutKind.Sequential, Size = 60)]
	internal struct an
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 68)]
	internal struct basic_stringbuf_char
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct ios_base
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 72)]
	internal struct ao
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 88)]
	internal struct ah
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 80)]
	internal struct ap
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 80)]
	internal struct al
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 96)]
	internal struct aq
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 160)]
	internal struct basic_istringstream_char
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 168)]
	internal struct basic_stringstream_char
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 152)]
	internal struct basic_ostringstream_char
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 168)]
	internal struct basic_ofstream_char
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Fac_node
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct codecvt_base
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct codecvt_char
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct codecvt_wchar
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fa
	{
	}

	/// <summary>
	/// No constructors or virtual what function are declared, unlike the library's exception; only
	/// the size is given.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct exception
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct runtime_error
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct range_error
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct bad_cast
	{
	}

	/// <summary>
	/// The stub holds only the nested open-mode enum; none of the library filebuf's members or
	/// virtual functions exist here.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 88)]
	internal struct basic_filebuf_char
	{
		internal enum _Initfl
		{
			_Newfl,
			_Openfl,
			_Closefl
		}
	}

	/// <summary>
	/// Only nested type declarations are given; the library's locale also has its implementation
	/// pointer and members such as classic and global, which this stub lacks.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct locale
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct facet
		{
		}

		[StructLayout(LayoutKind.Sequential, Size = 4)]
		internal struct id
		{
		}

		[StructLayout(LayoutKind.Sequential, Size = 20)]
		internal struct _Locimp
		{
		}
	}
}

namespace std.tr1
{
	// shared_ptr: pointer 0, control block 4.
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct shared_ptr_RadarConfiguration
	{
	}

	/// <summary>
	/// The stub has no members, whereas the library's shared_ptr offers get, reset and use_count,
	/// so callers read the pointer and control block by offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct shared_ptr_CustomRadarConfiguration
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Ptr_base_RadarConfiguration
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Ptr_base_CustomRadarConfiguration
	{
	}

	// Control block: vtable 0, uses 4, weaks 8.
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct _Ref_count_base
	{
	}
}

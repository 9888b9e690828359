// Stand-in for the C runtime's (MSVCR100) layouts that Module1 names, as the 32-bit runtime lays
// them out. The functions are in msvcr100.c.
using System.Runtime.InteropServices;

/// <summary>
/// The C runtime's FILE: _ptr 0, _cnt 4, _base 8, _flag 12, _file 16, _charbuf 20, _bufsiz 24,
/// _tmpfname 28.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _iobuf
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct type_info
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _s__ThrowInfo
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _EXCEPTION_POINTERS
{
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

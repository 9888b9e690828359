/*
 * Tests start-up and shutdown of the module's runtime support. These cover the encoded exit lists
 * and how they grow and run, domain unload, a failing start-up step, the lock's reference count
 * and facet cleanup. All of this is shared static state in Module1. Tests that take parts of it
 * down, or swap them, restore them before returning so later tests see a started module.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

public unsafe class StartupTests
{
	/// <summary>
	/// Records which handler ran, in call order; it is cleared before a run is checked.
	/// </summary>
	private static readonly List<int> ran = new List<int>();

	private static void First()
	{
		ran.Add(1);
	}

	private static void Second()
	{
		ran.Add(2);
	}

	/// <summary>
	/// The handlers an exit list holds: its slots that are not the encoded null.
	/// </summary>
	private static int Slots(void** begin, void** end)
	{
		int count = 0;
		// begin and end are stored encoded, so both are decoded before the walk. Each slot is
		// compared as a 32-bit int against the encoded null.
		for (int* slot = (int*)Module1.DecodePointer((void*)(int)(nint)begin); slot < (int*)Module1.DecodePointer((void*)(int)(nint)end); slot++)
		{
			count += *slot == (int)Module1.EncodePointer(null) ? 0 : 1;
		}
		return count;
	}

	/// <summary>
	/// Starts the app domain's part of the module again after a test took it down.
	/// </summary>
	private static void StartAgain()
	{
		// Clearing the flag lets ModuleStart run the app domain steps again.
		Module1.initializedPerAppDomain = false;
		Module1.ModuleStart();
	}

	[Fact]
	public void TheModuleHasStartedWithItsExitHandlers()
	{
		Assert.Equal(1, Module1.initialized);
		Assert.True(Module1.initializedPerProcess && Module1.initializedPerAppDomain && Module1.initializedNative && Module1.LockExists());
		// Three handlers are registered in the process list and one in the app domain list.
		Assert.Equal(3, Slots(Module1.__onexitbegin_m, Module1.__onexitend_m));
		Assert.Equal(1, Slots(Module1.__onexitbegin_app_domain, Module1.__onexitend_app_domain));
	}

	[Fact]
	public void AnExitListGrowsPast32AndRunsLastFirstSkippingNulls()
	{
		uint size = 32U;
		// 128 bytes hold 32 four-byte slots, matching size 32. end starts equal to begin, so the
		// list starts empty.
		void** begin = (void**)Module1.EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
		void** end = begin;
		Assert.Equal(0, Module1._atexit_helper((delegate*<void>)Module1.EncodePointer((void*)(delegate*<void>)&First), &size, &end, &begin));
		// The encoded null still takes a slot, so First, the null and 31 Seconds make 33 entries.
		// That is one more than 32, so size doubles to 64.
		Assert.Equal(0, Module1._atexit_helper((delegate*<void>)Module1.EncodePointer(null), &size, &end, &begin));
		for (int i = 0; i < 31; i++)
		{
			Assert.Equal(0, Module1._atexit_helper((delegate*<void>)Module1.EncodePointer((void*)(delegate*<void>)&Second), &size, &end, &begin));
		}
		// A plain null handler is refused with -1.
		Assert.Equal(-1, Module1._atexit_helper(null, &size, &end, &begin));
		Assert.Equal(64U, size);
		// Slots skips the null, leaving 32 handlers.
		Assert.Equal(32, Slots(begin, end));
		ran.Clear();
		Module1.RunExitList(&size, &end, &begin);
		Assert.Equal(32, ran.Count);
		// Handlers run last-first, so First, added first, runs last at index 31.
		Assert.Equal(1, ran[31]);
		Assert.DoesNotContain(1, ran.GetRange(0, 31));
		// Running the list leaves size at 0.
		Assert.Equal(0U, size);
	}

	[Fact]
	public void WhenTheLargeGrowFailsTheListRecordsTheTwoSlotsItGot()
	{
		// At this many slots the doubling grow asks for 2^31 bytes, which fails, so the
		// fallback grows the block by two slots.
		uint size = 0x1FFFFE00U;
		byte* block = (byte*)Marshal.AllocHGlobal(16).ToPointer();
		void** begin = (void**)Module1.EncodePointer(block);
		// end is placed size slots past block, so the list looks full without the test allocating
		// that many slots.
		void** end = (void**)Module1.EncodePointer(block + size * 4);
		Assert.Equal(0, Module1._atexit_helper((delegate*<void>)Module1.EncodePointer(null), &size, &end, &begin));
		Assert.Equal(0x1FFFFE02U, size);
		// begin may have moved in the grow, so the decoded current begin is freed.
		Marshal.FreeHGlobal(new IntPtr(Module1.DecodePointer((void*)(int)(nint)begin)));
	}

	[Fact]
	public void DomainUnloadRunsTheExitHandlersOnce()
	{
		fixed (std.ev* readerString = &Module1.readerStringA)
		{
			// Gives the shared reader string a value longer than fifteen characters before unload.
			Module1.StringAssign((std.basic_string_char*)readerString, Native.Text("longer than fifteen"), 0U, uint.MaxValue);
			int domains = Module1.appDomainCount;
			Module1.DomainUnload(null, null);
			// After unload, the string's int at offset 20 is 15.
			Assert.Equal(15, *(int*)((nint)readerString + 20));
			Assert.True(Module1.facetList == null);
			Assert.False(Module1.LockExists() || Module1.initializedPerProcess);
			Assert.Equal(domains - 1, Module1.appDomainCount);
			// A second unload does not lower the count again, so the exit handlers run only once.
			Module1.DomainUnload(null, null);
			Assert.Equal(domains - 1, Module1.appDomainCount);
		}
		// Unload took down the per-process state, and the later tests need it started again.
		StartAgain();
		Assert.Equal(1, Module1.initialized);
		Assert.True(Module1.initializedPerProcess && Module1.LockExists());
		Assert.Equal(3, Slots(Module1.__onexitbegin_m, Module1.__onexitend_m));
	}

	[Fact]
	public void AFailingStepFailsTheLoadWithItsMessage()
	{
		Action resetInitialized = Module1.appDomainInitializers[0];
		// Swapping the first app domain step for ExitLock makes that step throw
		// SynchronizationLockException, which ModuleStart wraps.
		Module1.appDomainInitializers[0] = Module1.ExitLock;
		Module1.initializedPerAppDomain = false;
		CrtImplementationDetails.ModuleLoadException failure = Assert.Throws<CrtImplementationDetails.ModuleLoadException>(() => Module1.ModuleStart());
		Assert.Equal("The C++ module failed to load during appdomain initialization.\n", failure.Message);
		Assert.IsType<SynchronizationLockException>(failure.InnerException);
		Module1.appDomainInitializers[0] = resetInitialized;
		StartAgain();
		// Takes back a domain count and a lock reference so the totals match those from before
		// this test's starts.
		Interlocked.Decrement(ref Module1.appDomainCount);
		Module1.RemoveLockReference();

		CrtImplementationDetails.LanguageSupport* languageSupport = Module1.LanguageSupportConstruct((CrtImplementationDetails.LanguageSupport*)Module1.@new(4U));
		Module1._atexit_m_appdomain(&Module1.ExitLock);
		Exception first = new Exception("first");
		// ExitLock, registered as an app domain exit handler, also fails while Cleanup handles
		// first. The result keeps first as its inner exception and the lock error as its nested
		// one.
		CrtImplementationDetails.ModuleLoadExceptionHandlerException nested = Assert.Throws<CrtImplementationDetails.ModuleLoadExceptionHandlerException>(() => Module1.Cleanup(languageSupport, first));
		Assert.Same(first, nested.InnerException);
		Assert.IsType<SynchronizationLockException>(nested.NestedException);
		Module1.LanguageSupportDestroy(languageSupport);
		Interlocked.Increment(ref Module1.appDomainCount);
	}

	[Fact]
	public void TheLockCountsItsUsersAndGoesWithTheLast()
	{
		int users = Module1.lockRefCount;
		Assert.True(Module1.TryEnterLock() && Module1.TryExitLock());
		Module1.AddLockReference();
		Assert.Equal(users + 1, Module1.lockRefCount);
		// users + 1 removals after the extra add bring the count to 0. Then the lock is gone, and
		// entering it, exiting it and registering an exit handler all fail.
		for (int i = 0; i <= users; i++)
		{
			Module1.RemoveLockReference();
		}
		Assert.False(Module1.LockExists() || Module1.TryEnterLock() || Module1.TryExitLock());
		Assert.Equal(-1, Module1._atexit_m(&First));
		// Adding users references back recreates the lock with the earlier count.
		for (int i = 0; i < users; i++)
		{
			Module1.AddLockReference();
		}
		Assert.True(Module1.LockExists());
		Assert.Equal(users, Module1.lockRefCount);
	}

	[Fact]
	public void CleaningUpFacetsDropsAReferenceToEach()
	{
		int* facet = (int*)Module1.@new(8U);
		facet[0] = 0;
		facet[1] = 0;
		Module1.FacetIncref((std.locale.facet*)facet);
		Module1.FacetIncref((std.locale.facet*)facet);
		Module1.RegisterFacet((std.locale.facet*)facet);
		Assert.Equal((int)facet, *(int*)((nint)Module1.facetList + 4));
		Module1.CleanupFacets();
		Assert.True(Module1.facetList == null);
		// Two increfs took facet[1] from 0 to 2, and cleanup dropped one, leaving 1.
		Assert.Equal(1, facet[1]);
	}
}

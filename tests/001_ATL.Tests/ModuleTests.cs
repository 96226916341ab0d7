/*
 * Exercises the module's load and unload path. LoadNativeModule takes a domain reference, steps
 * through staged messages and registers an exit list; OnDomainUnload or ReleaseDomainReference
 * then runs the globals cleanup. Each test reads the static counters before acting and compares
 * the changes, and resets any static startup state it alters, since that state outlives the test.
 */
using System;
using Xunit;

// The module's load state is process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class ModuleTests
{
    /// <summary>
    /// Module1.malloc gives the block, and InitNativeHandle returns the pointer that the load and
    /// release calls take.
    /// </summary>
    private static NativeCore.LanguageSupport* NewLanguageSupport()
    {
        var ls = (NativeCore.LanguageSupport*)Module1.malloc(8);
        return Module1.InitNativeHandle(ls);
    }

    // Load sets the stage messages and registers the exit list; the unload runs it once.
    [Fact]
    public void LoadThenUnloadRunsTheExitListOnce()
    {
        var ls = NewLanguageSupport();
        int references = Module1.DomainCount, runs = Module1.DestroyModuleGlobalsRuns;
        Module1.LoadNativeModule(ls);
        // After a successful load, the handle still holds the message for the stage that registers
        // for the unload events.
        Assert.Equal("The C++ module failed to load during registration for the unload events.\n", Module1.GetHandleMessage((NativeHandle*)ls));
        Assert.Equal(references + 1, Module1.DomainCount);
        Assert.Equal(__enative_startup_state.__initialized, Module1.__native_startup_state);

        // Clearing the guard lets OnDomainUnload run; the second call finds nothing pending and
        // adds no run.
        Module1.ClearExitGuard();
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Assert.Equal(runs + 1, Module1.DestroyModuleGlobalsRuns);
        Assert.Equal(references, Module1.DomainCount);
        Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
        Module1.ReleaseNativeHandle(ls);
        Module1.delete(ls);
    }

    [Fact]
    public void AFailingStageReportsItsMessageAndGivesBackTheReference()
    {
        var ls = NewLanguageSupport();
        IntPtr p = (IntPtr)ls;
        int references = Module1.DomainCount;
        // A startup already in progress makes the default-appdomain stage throw, with an
        // InvalidOperationException inside. The reference taken is given back, so DomainCount is
        // unchanged.
        Module1.__native_startup_state = __enative_startup_state.__initializing;
        try
        {
            var e = Assert.Throws<ModuleLoadException>(() => Module1.LoadNativeModule((NativeCore.LanguageSupport*)p));
            Assert.Equal("The C++ module failed to load while attempting to initialize the default appdomain.\n", e.Message);
            Assert.IsType<InvalidOperationException>(e.InnerException);
            Assert.Equal(references, Module1.DomainCount);
        }
        finally
        {
            Module1.__native_startup_state = __enative_startup_state.__uninitialized;
            Module1.ReleaseNativeHandle(ls);
        }
    }

    [Fact]
    public void UnloadDoesNothingOnceTheExitIsNoLongerPending()
    {
        var ls = NewLanguageSupport();
        int runs = Module1.DestroyModuleGlobalsRuns;
        Module1.LoadNativeModule(ls);
        Module1.ClearExitGuard();
        // With the exit no longer pending, the unload leaves the cleanup to the reference release.
        Module1.ClearExitPending();
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Assert.Equal(runs, Module1.DestroyModuleGlobalsRuns);
        // The reference is still held: releasing it runs the cleanup.
        Module1.ReleaseDomainReference(ls, null);
        Assert.Equal(runs + 1, Module1.DestroyModuleGlobalsRuns);
        Module1.ReleaseNativeHandle(ls);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ExitCleanupResetsTheStartupOnlyWhileOwed(bool owed)
    {
        var after = owed ? __enative_startup_state.__uninitialized : __enative_startup_state.__initialized;
        // The flag decides whether the cleanup resets the startup to uninitialized; in both cases
        // the cleanup clears the flag.
        Module1.InitializedNativeFromCCTOR = owed;
        Module1.__native_startup_state = __enative_startup_state.__initialized;
        Module1.RunExitCleanup(null);
        Assert.Equal(after, Module1.__native_startup_state);
        Assert.False(Module1.InitializedNativeFromCCTOR);
        Module1.__native_startup_state = __enative_startup_state.__uninitialized;
    }

    [Fact]
    public void SyncObjectLivesUntilTheLastReferenceIsGiven()
    {
        int start = Module1.SyncObjectRefCount;
        Module1.EnsureSyncObject();
        Assert.Equal(start + 1, Module1.SyncObjectRefCount);
        Assert.True(Module1.EnterSyncLock());
        Assert.True(Module1.ExitSyncLock());
        Assert.NotNull(Module1.GetStoredValue());
        // Brings the count down to 1 whatever it started at. For example, start 0 gives a count of
        // 1 and no iterations, while start 2 gives a count of 3 and two decrements.
        for (int i = start + 1; i > 1; i--)
        {
            Module1.DecrementRefCount();
        }
        Assert.True(Module1.HasSyncObject());
        Module1.DecrementRefCount();
        Assert.False(Module1.HasSyncObject());
        Assert.False(Module1.EnterSyncLock());
    }

    [Fact]
    public void HandleMessageIsReplacedAndASecondFreeFails()
    {
        var h = (NativeHandle*)Module1.malloc(8);
        Module1.AllocGcHandle(h);
        Module1.SetHandleMessage(h, "one");
        Module1.SetHandleMessage(h, "two");
        Assert.Equal("two", Module1.GetHandleMessage(h));
        // FreeGcHandle zeroes the first 8 bytes, so a second free finds no handle and throws.
        Module1.FreeGcHandle(h);
        Assert.Equal(0L, *(long*)h);
        IntPtr p = (IntPtr)h;
        Assert.Throws<InvalidOperationException>(() => Module1.FreeGcHandle((NativeHandle*)p));
        Module1.delete(h);
    }
}

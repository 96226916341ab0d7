internal partial class Module1
{
	/// <summary>
	/// Fills ten 4-byte slots of the hook table in order: open, read, write, seek, tell, flush,
	/// close, remove, error, then atof.
	/// </summary>
	internal static unsafe void SASetupDefaultHooks(SAHooks* psHooks)
	{
		int* hooks = (int*)psHooks;
		hooks[0] = SADFOpenAddress;
		hooks[1] = SADFReadAddress;
		hooks[2] = SADFWriteAddress;
		hooks[3] = SADFSeekAddress;
		hooks[4] = SADFTellAddress;
		hooks[5] = SADFFlushAddress;
		hooks[6] = SADFCloseAddress;
		hooks[7] = SADRemoveAddress;
		hooks[8] = SADErrorAddress;
		hooks[9] = AtofAddress;
	}
}

internal partial class Module1
{
	/// <summary>
	/// Fills ten consecutive four-byte slots in this order, which must match the SAHooks layout.
	/// </summary>
	internal static unsafe void SASetupDefaultHooks(SAHooks* psHooks)
	{
		int* hooks = (int*)psHooks;
		hooks[0] = arp;
		hooks[1] = aro;
		hooks[2] = arn;
		hooks[3] = arm;
		hooks[4] = arl;
		hooks[5] = ark;
		hooks[6] = arj;
		hooks[7] = ari;
		hooks[8] = arh;
		hooks[9] = arq;
	}
}

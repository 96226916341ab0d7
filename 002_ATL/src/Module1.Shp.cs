internal partial class Module1
{
	/// <summary>
	/// Copies the entity count, shape type and four bound values from the header into whichever
	/// output pointers are not null; a null psSHP writes nothing.
	/// </summary>
	internal static unsafe void SHPGetInfo(SHPInfo* psSHP, int* pnEntities, int* pnShapeType, double* padfMinBound, double* padfMaxBound)
	{
		if (psSHP == null)
		{
		}
		else
		{
			if (pnEntities != null)
			{
				*pnEntities = *(int*)((ulong)psSHP + 56uL);
			}
			if (pnShapeType != null)
			{
				*pnShapeType = *(int*)((ulong)psSHP + 48uL);
			}
			// Each bound array receives four doubles, so callers must supply room for four.
			for (int i = 0; i < 4; i++)
			{
				if (padfMinBound != null)
				{
					padfMinBound[i] = *(double*)((ulong)psSHP + 72uL + (ulong)i * 8uL);
				}
				if (padfMaxBound != null)
				{
					padfMaxBound[i] = *(double*)((ulong)psSHP + 104uL + (ulong)i * 8uL);
				}
			}
		}
	}

	/// <summary>
	/// A null psShape is ignored.
	/// </summary>
	internal static unsafe void SHPDestroyObject(SHPObject* psShape)
	{
		if (psShape == null)
		{
		}
		else
		{
			// Frees each non-null array held at offsets 24 through 36, then 12 and 16, before
			// freeing the object itself.
			if (*(void**)((ulong)psShape + 24uL) != null)
			{
				free(*(void**)((ulong)psShape + 24uL));
			}
			if (*(void**)((ulong)psShape + 28uL) != null)
			{
				free(*(void**)((ulong)psShape + 28uL));
			}
			if (*(void**)((ulong)psShape + 32uL) != null)
			{
				free(*(void**)((ulong)psShape + 32uL));
			}
			if (*(void**)((ulong)psShape + 36uL) != null)
			{
				free(*(void**)((ulong)psShape + 36uL));
			}
			if (*(void**)((ulong)psShape + 12uL) != null)
			{
				free(*(void**)((ulong)psShape + 12uL));
			}
			if (*(void**)((ulong)psShape + 16uL) != null)
			{
				free(*(void**)((ulong)psShape + 16uL));
			}
			free((void*)psShape);
		}
	}
}

internal partial class Module1
{
	/// <summary>
	/// A null from DBFReadAttribute yields 0, so a missing value and a stored zero look alike. Fractions
	/// truncate toward zero.
	/// </summary>
	internal static unsafe int DBFReadIntegerAttribute(DBFInfo* psDBF, int iRecord, int iField)
	{
		double* value = (double*)DBFReadAttribute(psDBF, iRecord, iField, 78);
		int result;
		if (value == null)
		{
			result = 0;
		}
		else
		{
			result = (int)(*value);
		}
		return result;
	}

	/// <summary>
	/// A null from DBFReadAttribute yields 0.0, indistinguishable from a stored zero.
	/// </summary>
	internal static unsafe double DBFReadDoubleAttribute(DBFInfo* psDBF, int iRecord, int iField)
	{
		double* value = (double*)DBFReadAttribute(psDBF, iRecord, iField, 78);
		double result;
		if (value == null)
		{
			result = 0.0;
		}
		else
		{
			result = *value;
		}
		return result;
	}

	internal static unsafe sbyte* DBFReadStringAttribute(DBFInfo* psDBF, int iRecord, int iField)
	{
		return (sbyte*)DBFReadAttribute(psDBF, iRecord, iField, 67);
	}

	/// <summary>
	/// psDBF must not be null. The count is read from byte offset 56.
	/// </summary>
	internal static unsafe int DBFGetFieldCount(DBFInfo* psDBF)
	{
		return *(int*)((ulong)psDBF + 56uL);
	}

	internal static unsafe int DBFGetRecordCount(DBFInfo* psDBF)
	{
		return *(int*)((ulong)psDBF + 44uL);
	}
}

// Stand-in for the parts of the Windows C runtime that 001_ATL calls and the machine's libc lacks
// or has in another form: the 16-bit wide-string searches (glibc's wchar_t is 4 bytes), strcpy_s
// and strcat_s, and vsprintf/_vsnprintf over a Windows x64 va_list (a pointer to 8-byte slots).
// The 8-bit searches (in CRuntime) and operator delete are libc's own.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
	/// <summary>operator delete: the C runtime's free.</summary>
	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void delete(void* p);

	/// <summary>
	/// strcpy_s: 0 on success; 22 (EINVAL) for a null pointer or zero size; 34 (ERANGE) when the
	/// source and its terminator do not fit, with the destination left empty.
	/// </summary>
	internal static unsafe int strcpy_s(sbyte* _Dst, ulong _SizeInBytes, sbyte* _Src)
	{
		if (_Dst == null || _SizeInBytes == 0uL)
		{
			return 22;
		}
		if (_Src == null)
		{
			*_Dst = 0;
			return 22;
		}
		ulong i = 0;
		for (; i < _SizeInBytes; i++)
		{
			_Dst[i] = _Src[i];
			if (_Src[i] == 0)
			{
				return 0;
			}
		}
		*_Dst = 0;
		return 34;
	}

	/// <summary>strcat_s: as strcpy_s, appending after the destination's text.</summary>
	internal static unsafe int strcat_s(sbyte* _Dst, ulong _SizeInBytes, sbyte* _Src)
	{
		if (_Dst == null || _SizeInBytes == 0uL)
		{
			return 22;
		}
		ulong length = 0;
		while (length < _SizeInBytes && _Dst[length] != 0)
		{
			length++;
		}
		if (length == _SizeInBytes)
		{
			*_Dst = 0;
			return 22;
		}
		int result = strcpy_s(_Dst + length, _SizeInBytes - length, _Src);
		if (result != 0)
		{
			*_Dst = 0;
		}
		return result;
	}

	/// <summary>vsprintf: the whole text and its terminator; returns the length.</summary>
	internal static unsafe int vsprintf(sbyte* _Dest, sbyte* _Format, sbyte* _ArgList)
	{
		byte[] text = CFormat(_Format, _ArgList);
		Marshal.Copy(text, 0, (IntPtr)_Dest, text.Length);
		_Dest[text.Length] = 0;
		return text.Length;
	}

	/// <summary>
	/// _vsnprintf: at most _Count bytes. When the text and its terminator fit, all is written and the
	/// length returned; when only the text fits, it is written without a terminator; otherwise
	/// _Count bytes are written and -1 returned.
	/// </summary>
	internal static unsafe int _vsnprintf(sbyte* _Dest, ulong _Count, sbyte* _Format, sbyte* _ArgList)
	{
		byte[] text = CFormat(_Format, _ArgList);
		int n = (int)Math.Min((ulong)text.Length, _Count);
		Marshal.Copy(text, 0, (IntPtr)_Dest, n);
		if ((ulong)text.Length < _Count)
		{
			_Dest[text.Length] = 0;
		}
		return (ulong)text.Length <= _Count ? text.Length : -1;
	}

	/// <summary>
	/// printf formatting of the arguments at args (8 bytes each): flags -+ #0, width and precision
	/// (digits or *), sizes h hh l ll I I32 I64 z, conversions d i u o x X c s S f F e E g G p %.
	/// </summary>
	private static unsafe byte[] CFormat(sbyte* format, sbyte* args)
	{
		Encoding ansi = Encoding.GetEncoding(28591);
		StringBuilder sb = new StringBuilder();
		long* arg = (long*)args;
		byte* f = (byte*)format;
		while (*f != 0)
		{
			if (*f != (byte)'%')
			{
				sb.Append((char)*f++);
				continue;
			}
			f++;
			bool left = false, plus = false, space = false, alt = false, zero = false;
			for (; ; f++)
			{
				if (*f == '-') left = true;
				else if (*f == '+') plus = true;
				else if (*f == ' ') space = true;
				else if (*f == '#') alt = true;
				else if (*f == '0') zero = true;
				else break;
			}
			int width = 0;
			if (*f == '*')
			{
				width = (int)*arg++;
				if (width < 0)
				{
					left = true;
					width = -width;
				}
				f++;
			}
			while (*f >= '0' && *f <= '9')
			{
				width = width * 10 + (*f++ - '0');
			}
			int precision = -1;
			if (*f == '.')
			{
				f++;
				precision = 0;
				if (*f == '*')
				{
					precision = (int)*arg++;
					f++;
				}
				while (*f >= '0' && *f <= '9')
				{
					precision = precision * 10 + (*f++ - '0');
				}
			}
			int size = 4;
			bool wide = false;
			if (*f == 'h')
			{
				f++;
				size = 2;
				if (*f == 'h')
				{
					f++;
					size = 1;
				}
			}
			else if (*f == 'l' || *f == 'w')
			{
				wide = *f == 'w' || f[1] != 'l';
				f++;
				if (*f == 'l')
				{
					f++;
					size = 8;
				}
			}
			else if (*f == 'I')
			{
				f++;
				size = 8;
				if (f[0] == '6' && f[1] == '4')
				{
					f += 2;
				}
				else if (f[0] == '3' && f[1] == '2')
				{
					f += 2;
					size = 4;
				}
			}
			else if (*f == 'z')
			{
				f++;
				size = 8;
			}
			char conv = (char)*f;
			if (conv == 0)
			{
				break;
			}
			f++;
			string body;
			string sign = "";
			switch (conv)
			{
			case 'd':
			case 'i':
			{
				long v = *arg++;
				v = size == 8 ? v : size == 2 ? (short)v : size == 1 ? (sbyte)v : (int)v;
				sign = v < 0 ? "-" : plus ? "+" : space ? " " : "";
				body = CDigits(v < 0 ? (ulong)(-(v + 1)) + 1 : (ulong)v, 10, false, precision);
				break;
			}
			case 'u':
			case 'o':
			case 'x':
			case 'X':
			case 'p':
			{
				ulong v = (ulong)*arg++;
				if (conv == 'p')
				{
					size = 8;
					precision = 16;
				}
				v = size == 8 ? v : size == 2 ? (ushort)v : size == 1 ? (byte)v : (uint)v;
				int radix = conv == 'u' ? 10 : conv == 'o' ? 8 : 16;
				body = CDigits(v, radix, conv == 'X' || conv == 'p', precision);
				if (alt && v != 0 && radix == 16)
				{
					sign = conv == 'X' ? "0X" : "0x";
				}
				else if (alt && radix == 8 && body[0] != '0')
				{
					body = "0" + body;
				}
				break;
			}
			case 'c':
				body = ((char)(byte)*arg++).ToString();
				zero = false;
				break;
			case 's':
			case 'S':
			{
				IntPtr p = (IntPtr)(*arg++);
				string s = p == IntPtr.Zero ? "(null)" : conv == 'S' || wide ? new string((char*)p) : new string((sbyte*)p, 0, CLength((sbyte*)p), ansi);
				body = precision >= 0 && precision < s.Length ? s.Substring(0, precision) : s;
				zero = false;
				break;
			}
			case 'f':
			case 'F':
			case 'e':
			case 'E':
			case 'g':
			case 'G':
			{
				double v = BitConverter.Int64BitsToDouble(*arg++);
				sign = v < 0 || (v == 0 && 1 / v < 0) ? "-" : plus ? "+" : space ? " " : "";
				body = CFloat(Math.Abs(v), conv, precision < 0 ? 6 : precision, alt);
				if (double.IsNaN(v) || double.IsInfinity(v))
				{
					zero = false;
				}
				break;
			}
			case '%':
				sb.Append('%');
				continue;
			default:
				sb.Append('%').Append(conv);
				continue;
			}
			int pad = width - sign.Length - body.Length;
			if (pad <= 0)
			{
				sb.Append(sign).Append(body);
			}
			else if (left)
			{
				sb.Append(sign).Append(body).Append(' ', pad);
			}
			else if (zero && (precision < 0 || "fFeEgG".IndexOf(conv) >= 0))
			{
				sb.Append(sign).Append('0', pad).Append(body);
			}
			else
			{
				sb.Append(' ', pad).Append(sign).Append(body);
			}
		}
		return ansi.GetBytes(sb.ToString());
	}

	private static unsafe int CLength(sbyte* s)
	{
		int n = 0;
		while (s[n] != 0)
		{
			n++;
		}
		return n;
	}

	private static string CDigits(ulong v, int radix, bool upper, int precision)
	{
		string digits = upper ? "0123456789ABCDEF" : "0123456789abcdef";
		StringBuilder sb = new StringBuilder();
		while (v != 0)
		{
			sb.Insert(0, digits[(int)(v % (ulong)radix)]);
			v /= (ulong)radix;
		}
		int min = precision < 0 ? 1 : precision;
		while (sb.Length < min)
		{
			sb.Insert(0, '0');
		}
		return sb.ToString();
	}

	private static string CFloat(double v, char conv, int precision, bool alt)
	{
		bool upper = char.IsUpper(conv);
		if (double.IsNaN(v))
		{
			return upper ? "NAN" : "nan";
		}
		if (double.IsInfinity(v))
		{
			return upper ? "INF" : "inf";
		}
		CultureInfo inv = CultureInfo.InvariantCulture;
		char kind = char.ToLowerInvariant(conv);
		bool trim = false;
		if (kind == 'g')
		{
			if (precision == 0)
			{
				precision = 1;
			}
			string rounded = v.ToString("E" + (precision - 1), inv);
			int exponent = v == 0 ? 0 : int.Parse(rounded.Substring(rounded.IndexOf('E') + 1), inv);
			if (exponent < precision && exponent >= -4)
			{
				kind = 'f';
				precision = precision - 1 - exponent;
			}
			else
			{
				kind = 'e';
				precision--;
			}
			trim = !alt;
		}
		string s;
		if (kind == 'f')
		{
			s = v.ToString("F" + precision, inv);
			if (trim && s.IndexOf('.') >= 0)
			{
				s = s.TrimEnd('0').TrimEnd('.');
			}
			else if (alt && precision == 0)
			{
				s += ".";
			}
			return s;
		}
		s = v.ToString("E" + precision, inv);
		int e = s.IndexOf('E');
		string mantissa = s.Substring(0, e);
		int exp = int.Parse(s.Substring(e + 1), inv);
		if (trim && mantissa.IndexOf('.') >= 0)
		{
			mantissa = mantissa.TrimEnd('0').TrimEnd('.');
		}
		else if (alt && precision == 0)
		{
			mantissa += ".";
		}
		return mantissa + (upper ? "E" : "e") + (exp < 0 ? "-" : "+") + Math.Abs(exp).ToString("00", inv);
	}
}

/// <summary>
/// The C runtime's string searches, apart from Module1's C++ overloads of the same names that call
/// them: the 8-bit ones are libc's, the 16-bit ones are written here.
/// </summary>
internal static class CRuntime
{
	/// <summary>strchr.</summary>
	[DllImport("msvcrt.dll", EntryPoint = "strchr", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* strchr(sbyte* _Str, int _Ch);

	/// <summary>strstr.</summary>
	[DllImport("msvcrt.dll", EntryPoint = "strstr", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr);

	/// <summary>strrchr.</summary>
	[DllImport("msvcrt.dll", EntryPoint = "strrchr", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* strrchr(sbyte* _Str, int _Ch);

	/// <summary>wcschr on 16-bit characters: the first _Ch, the terminator included, or null.</summary>
	internal static unsafe char* wcschr(char* _Str, char _Ch)
	{
		for (; ; _Str++)
		{
			if (*_Str == _Ch)
			{
				return _Str;
			}
			if (*_Str == '\0')
			{
				return null;
			}
		}
	}

	/// <summary>wcsrchr on 16-bit characters: the last _Ch, the terminator included, or null.</summary>
	internal static unsafe char* wcsrchr(char* _Str, char _Ch)
	{
		char* found = null;
		for (; ; _Str++)
		{
			if (*_Str == _Ch)
			{
				found = _Str;
			}
			if (*_Str == '\0')
			{
				return found;
			}
		}
	}

	/// <summary>wcsstr on 16-bit characters: the first place _SubStr starts, _Str for an empty one, or null.</summary>
	internal static unsafe char* wcsstr(char* _Str, char* _SubStr)
	{
		if (*_SubStr == '\0')
		{
			return _Str;
		}
		for (; *_Str != '\0'; _Str++)
		{
			int i = 0;
			while (_SubStr[i] != '\0' && _Str[i] == _SubStr[i])
			{
				i++;
			}
			if (_SubStr[i] == '\0')
			{
				return _Str;
			}
		}
		return null;
	}
}

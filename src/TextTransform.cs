/*
 * InvertChars subtracts each character's low byte from 255, DecodeBase64 reads Base64 as UTF-16
 * text, and the other members do nothing.
 */
using System;
using System.Text;

class TextTransform
{
	internal static void SetFlag(bool flag)
	{
	}


	internal static string InvertChars(string value)
	{
		string text = "";
		for (int i = 0; i < value.Length; i++)
		{
			// The byte cast keeps only the low 8 bits, so 'A' (65) becomes (char)190.
			text += (char)(255 - (byte)value[i]);
		}
		return text;
	}
	internal static string DecodeBase64(string value)
	{
		byte[] bytes = Convert.FromBase64String(value);
		return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
	}
	internal static int GetCode()
	{
		return 0;
	}
	internal static object GetPlaceholder()
	{
		return null;
	}
	internal static void Reset()
	{
	}
}

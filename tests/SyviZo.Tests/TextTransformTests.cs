/*
 * Checks that InvertChars maps 'A' (0x41) to 0xBE and '\0' to 0xFF, and that DecodeBase64 reads
 * UTF-16 bytes.
 */
using System;
using System.Text;
using Xunit;

public class TextTransformTests
{
	[Fact]
	public void InvertsEachCharAndDecodesUtf16Base64()
	{
		Assert.Equal("\u00be\u00bd\u00ff", TextTransform.InvertChars("AB\0"));

		string encoded = Convert.ToBase64String(Encoding.Unicode.GetBytes("Grüße 42"));
		Assert.Equal("Grüße 42", TextTransform.DecodeBase64(encoded));
	}
}

/*
 * Checks login ids and nicknames, returning the first rule that fails as an ErrorCode instead of
 * throwing. Login ids must be non-empty and digits only. Nicknames go through length,
 * visible-character, control-character and allow-list checks in that order, and each rejection is
 * logged through DebugWrapper.
 */
using System.Text.RegularExpressions;

namespace Shared.Helper
{
	public static class IdValidator
	{
		public enum ErrorCode
		{
			Success,

			TooShort,
			TooLong,
			InvalidCharacter,
		}

		/// <summary>
		/// Never returns TooLong: "0123" gives Success, null or "" gives TooShort, and "12a" gives
		/// InvalidCharacter.
		/// </summary>
		public static ErrorCode GetLoginIdErrorCode(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return ErrorCode.TooShort;
			}

			string reg = @"^[0-9]*$";

			bool result = Regex.IsMatch(value, reg);

			if (result == false)
			{
				return ErrorCode.InvalidCharacter;
			}

			return ErrorCode.Success;
		}

		/// <summary>
		/// ニックネームの検査はサーバ側でも実施する
		/// </summary>
		public static ErrorCode GetNickNameErrorCode(string value)
		{
			// nullか空文字
			if (string.IsNullOrEmpty(value))
			{
				DebugWrapper.Log("ID Validator: string null or empty");

				return ErrorCode.TooShort;
			}

			// 3文字未満
			if (value.Length < 3)
			{
				// Length counts UTF-16 code units, so 3 to 10 passes: "ab" is TooShort and an
				// 11-character name is TooLong.
				DebugWrapper.Log("ID Validator: too short");

				return ErrorCode.TooShort;
			}

			// 10文字より大きい
			if (value.Length > 10)
			{
				DebugWrapper.Log("ID Validator: too long");

				return ErrorCode.TooLong;
			}

			// 見える文字が1文字もない
			{
				// \S matches any non-whitespace character, so a name made only of spaces finds no
				// match and is rejected.
				string unVisibleCharacterReg = @"\S";

				bool result = Regex.IsMatch(value, unVisibleCharacterReg);

				if (result == false)
				{
					DebugWrapper.Log("ID Validator: all space");

					return ErrorCode.InvalidCharacter;
				}
			}

			// 改行コード、タブ
			{
				// This check must stay ahead of the allow-list, because .NET's $ also matches
				// before a final newline, so "abc\n" would otherwise pass the ^...$ pattern.
				string invalidCharacterReg = @"[\r\n\t]";

				bool result = Regex.IsMatch(value, invalidCharacterReg);

				if (result == true)
				{
					DebugWrapper.Log("ID Validator: invalid character");

					return ErrorCode.InvalidCharacter;
				}
			}

			// 不許可な文字
			{
				// Whole-string allow-list of ASCII letters and digits, the hiragana, katakana and
				// CJK ranges, tilde variants, ー and hyphen. A space or any other punctuation
				// fails.
				string invalidCharacterReg = @"^[a-zA-Z0-9ぁ-んァ-ン一-龯～〜ー~-]*$";

				bool result = Regex.IsMatch(value, invalidCharacterReg);

				if (result == false)
				{
					DebugWrapper.Log("ID Validator: invalid character");

					return ErrorCode.InvalidCharacter;
				}
			}

			return ErrorCode.Success;
		}
	}
}

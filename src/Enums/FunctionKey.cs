/*
 * Lists the function keys that can be bound to actions, each with a display label. Because every
 * value equals the matching Keys value, a cast between FunctionKey and Keys keeps the same key.
 */
using System.Windows.Forms;
using DesktopCapture.Attributes;

namespace DesktopCapture.Enums
{
	/// <summary>キーバインドに使うファンクションキー (値は同名の Keys と同じ)</summary>
	public enum FunctionKey
	{
		/// <summary>
		/// None equals Keys.None, which is zero, so default(FunctionKey) means no key is bound.
		/// </summary>
		[EnumDisplay("なし")] None = Keys.None,
		[EnumDisplay("F1")] F1 = Keys.F1,
		[EnumDisplay("F2")] F2 = Keys.F2,
		[EnumDisplay("F3")] F3 = Keys.F3,
		[EnumDisplay("F4")] F4 = Keys.F4,
		[EnumDisplay("F5")] F5 = Keys.F5,
		[EnumDisplay("F6")] F6 = Keys.F6,
		[EnumDisplay("F7")] F7 = Keys.F7,
		[EnumDisplay("F8")] F8 = Keys.F8,
		[EnumDisplay("F9")] F9 = Keys.F9,
		[EnumDisplay("F10")] F10 = Keys.F10,
		[EnumDisplay("F11")] F11 = Keys.F11,
		[EnumDisplay("F12")] F12 = Keys.F12,
	}
}

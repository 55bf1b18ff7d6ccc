/*
 * Defines an attribute that gives enum fields a display name, and a helper that turns an enum type
 * into value and label pairs. Fields without the attribute fall back to their own field name.
 */
namespace DesktopCapture.Attributes
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// 列挙値の表示名
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
  public class EnumDisplayAttribute : Attribute
  {
    public string Name { get; private set; }

    public EnumDisplayAttribute(string name)
    {
      this.Name = name;
    }

    /// <summary>
    /// 列挙型の各値と表示名の組を、定義順に取得する
    /// </summary>
    public static IEnumerable<KeyValuePair<T, string>> GetDisplayNames<T>() where T : struct
    {
      // Reads the enum's public static fields, which are its members, and casts each boxed value
      // to T. GetCustomAttribute here is the static method inherited from Attribute. For example,
      // CursorDisplay.Hide yields (Hide, "表示しない").
      return typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
        .Select(f => new KeyValuePair<T, string>((T)f.GetValue(null), ((EnumDisplayAttribute)GetCustomAttribute(f, typeof(EnumDisplayAttribute)))?.Name ?? f.Name));
    }
  }
}

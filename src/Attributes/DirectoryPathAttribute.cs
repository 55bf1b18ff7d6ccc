/*
 * Defines an attribute, allowed once per property, that holds a description string given to its
 * constructor.
 */
namespace DesktopCapture.Attributes
{
  using System;

  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
  public class DirectoryPathAttribute : Attribute
  {
    public string Description { get; private set; }

    public DirectoryPathAttribute(string description)
    {
      this.Description = description;
    }
  }
}

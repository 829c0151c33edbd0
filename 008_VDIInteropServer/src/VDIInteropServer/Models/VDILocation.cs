/*
 * A COM-visible location record holding an ID and a name, settable only by initializers in this
 * assembly.
 */
namespace VDIInteropServer.Models
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("4F1B46D0-25A3-48D0-8A4C-452DE0F5D5D0")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class VDILocation : IVDILocation
  {
    public string ID          { get; internal init; }
    public string Name        { get; internal init; }
  }
}

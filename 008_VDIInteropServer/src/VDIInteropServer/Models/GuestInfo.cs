/*
 * A COM-visible guest record. Its properties can be set only through object initializers inside
 * this assembly, so COM clients can only read them after construction.
 */
namespace VDIInteropServer.Models
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("F45FF6A4-993C-42FF-AB67-8FFF70631C0F")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class GuestInfo : IGuestInfo
  {
    public string            ID               { get; internal init; }
    public uint              Mode             { get; internal init; }
    public string            Name             { get; internal init; }
    public byte[,]           MACArray         { get; internal init; }
    public uint[]            IPArray          { get; internal init; }
    public uint              State            { get; internal init; }
    public string            AvailabilityZone { get; internal init; }
  }
}

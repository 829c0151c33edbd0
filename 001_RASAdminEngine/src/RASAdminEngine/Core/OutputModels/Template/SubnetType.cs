/*
 * Internal subnet kind codes; Azure is 0 and NutanixPC is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  internal enum SubnetType : uint
  {
    Azure = 0,
    NutanixPC = 1,
  }
}

/*
 * Adds an UpdateObject overload typed to TReturn, limited to RASSerilazableObj subtypes.
 */
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.Interfaces
{
	public interface IInputModel<TReturn> : IInputModel
		where TReturn : RASSerilazableObj
	{
		bool UpdateObject(TReturn model);
	}
}

/*
 * Produces a localized RASException for a chosen Language, with a logger passed in each call.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.Interfaces
{
	public interface ILocalizationService
	{
		RASException LocalizeException(RASException unlocalizedException, Language chosenLanguage, ILoggingHandler logger);
	}
}

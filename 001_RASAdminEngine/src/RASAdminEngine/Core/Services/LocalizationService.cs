/*
 * Turns a RAS exception that carries a resource name and format parameters into one whose message
 * is localized text for a chosen language. The text is looked up through an IResourceService and
 * formatted with the exception's parameters in that culture. The messages of its inner exceptions
 * are then appended, each prefixed with " - ".
 */
using System;
using System.Globalization;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.Services
{
    public class LocalizationService : ILocalizationService
    {
        private readonly IResourceService resourceManager;

        /// <summary>
        /// Uses the caller's resource source; the parameterless constructor falls back to
        /// ResourceManagerService.
        /// </summary>
        public LocalizationService(IResourceService _resourceManager)
        {
            resourceManager = _resourceManager;
        }
        public LocalizationService()
        {
            resourceManager = new ResourceManagerService();
        }

        #region private methods

        private string GetLocalizedErrorMessage(RASException unlocalizedException, CultureInfo locale)
        {
            var resourceName = unlocalizedException.ExceptionResourceName.ToString();
            var localizedErrorMessage = resourceManager.GetString(resourceName, locale);
            return localizedErrorMessage;
        }

        /// <summary>
        /// Formats only when there is at least one parameter. On a FormatException the unformatted
        /// text is returned, and the error is logged as a warning if a logger was given.
        /// </summary>
        private static string formatLocalizedErrorMessage(RASException unlocalizedException, CultureInfo locale, string localizedErrorMessage, ILoggingHandler logger)
        {
            try
            {
                var hasFormatParameters = unlocalizedException.FormatParameters != null && unlocalizedException.FormatParameters.Length > 0;

                if (hasFormatParameters)
                    localizedErrorMessage = string.Format(locale, localizedErrorMessage, unlocalizedException.FormatParameters);
            }
            catch (FormatException ex)
            {
                if (logger != null)
                    logger.Log(ex.Message, LogLevel.Warning);
            }
            return localizedErrorMessage;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Localizes and formats the outer message, then appends the chain that
        /// GetExtendedException builds from the inner exception.
        /// </summary>
        internal string GetFormatedLocalizedErrorMessage(RASException unlocalizedException, Language chosenLanguage, ILoggingHandler logger = null)
        {
            CultureInfo locale = LanguageToCultureInfoConverter.ConvertLanguageToCultureInfo(chosenLanguage);

            var localizedErrorMessage = GetLocalizedErrorMessage(unlocalizedException, locale);
            var message = formatLocalizedErrorMessage(unlocalizedException, locale, localizedErrorMessage, logger);
            return message += GetExtendedException(unlocalizedException.InnerException, locale, logger);
        }

        /// <summary>
        /// The result keeps the original ErrorCode, but inner exceptions survive only as text
        /// inside the message, not as attached exceptions.
        /// </summary>
        public RASException LocalizeException(RASException unlocalizedException, Language chosenLanguage, ILoggingHandler logger)
        {
            if (unlocalizedException == null) throw new ArgumentNullException("unlocalizedException");

            // The resource name IDS_UNLOCALIZED_EXCEPTION marks an exception whose message is
            // already text, so it is returned as is.
            var isAlreadyLocalized = unlocalizedException.ExceptionResourceName == ResourceName.IDS_UNLOCALIZED_EXCEPTION;
            if (isAlreadyLocalized) return unlocalizedException;

            var message = GetFormatedLocalizedErrorMessage(unlocalizedException, chosenLanguage, logger);
            return new RASException(message, unlocalizedException.ErrorCode);
        }

        /// <summary>
        /// Recurses down the inner chain. Example: an inner RAS exception with code X and localized
        /// text T, whose own inner exception is a plain one with message "disk", yields " -
        /// (ErrorCode: X) T - disk".
        /// </summary>
        internal string GetExtendedException(Exception innerException, CultureInfo locale, ILoggingHandler logger)
        {
            // If there  isn't any inner exception we return an empty string
            if (innerException == null) return string.Empty;

            // If the inner exception isn't a RAS Exception just append its message
            var isNotLocalizedEx = !typeof(RASException).IsAssignableFrom(innerException.GetType());

            if (isNotLocalizedEx)
                return AppendErrorMsg(innerException.Message);

            var innerRasException = (RASException)innerException;
            var localizedInnerExMsg = GetLocalizedErrorMessage(innerRasException, locale);

            var extendedErrorMessage = "(ErrorCode: " + innerRasException.ErrorCode.ToString() + ") ";
            extendedErrorMessage += formatLocalizedErrorMessage(innerRasException, locale, localizedInnerExMsg, logger);
            extendedErrorMessage += GetExtendedException(innerRasException.InnerException, locale, logger);
            return AppendErrorMsg(extendedErrorMessage);
        }

        /// <summary>
        /// A null or empty message adds nothing, so no bare " - " separator is left behind.
        /// </summary>
        internal static string AppendErrorMsg(string extErrorMsg)
        {
            return string.IsNullOrEmpty(extErrorMsg) ? string.Empty : " - " + extErrorMsg;
        }

        #endregion

        #region internal classes

        private class FakeLoggingHandler : ILoggingHandler
        {
            public void Log(string message, LogLevel level) { } // Does nothing
        }

        #endregion
    }
}

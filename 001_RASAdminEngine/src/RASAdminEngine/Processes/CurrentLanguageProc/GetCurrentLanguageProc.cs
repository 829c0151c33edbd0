/*
 * Gets and sets the admin engine's current language, and provides a debug command. The language is
 * held on PEContext. Get wraps it in a RASCurrentLanguage, while Set updates it and then pushes
 * the same value to the session's remote settings. The debug command fails on every call with a
 * localized error.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;
using RASAdminEngine.Processes.CustomPermissionProc;

namespace RASAdminEngine.Processes.CurrentLanguageProc
{
    public class GetCurrentLanguageProcModel : BaseInputModel
    {
    }

    [SignalRCommand(Constants.GET, Constants.CURRENT_LANGUAGE,
        typeof(GetCurrentLanguageProc), typeof(GetCurrentLanguageProcModel),
        new Type[] { typeof(RASCurrentLanguage) }, APIVersion.v5
        )]
    public class GetCurrentLanguageProc : BaseProcess<GetCurrentLanguageProcModel>
    {
        public GetCurrentLanguageProc(IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            RASCurrentLanguage lang = new RASCurrentLanguage {
                CurrentLanguage = PEContext.Language
            };
            return lang;
        }
    }

    public class SetCurrentLanguageProcModel : BaseInputModel
    {
        public const string DEFAULT_PARAMETER_SET_NAME = "DEFAULT";

        [Parameter(Mandatory = true)]
        public Language Language { get; set; }
    }

    [SignalRCommand(Constants.SET, Constants.CURRENT_LANGUAGE,
    typeof(SetCurrentLanguageProc), typeof(SetCurrentLanguageProcModel),
    APIVersion.v5
    )]
    public class SetCurrentLanguageProc : BaseProcess<SetCurrentLanguageProcModel>
    {
        public SetCurrentLanguageProc(IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // Asking for the language already in effect returns early and makes no remote call.
            if (PEContext.Language == InputModel.Language) return null;
            // The local context is changed before the remote call. If GetSession or SetLanguage
            // throws, PEContext already holds the new language.
            PEContext.Language = InputModel.Language;
            PEContext.GetSession(out IRemoteSettings iRemoteSettings);
            // The cast converts Language to LanguageType by its numeric value.
            iRemoteSettings.SetLanguage((LanguageType)InputModel.Language);
            return null;
        }
    }

    public class DebugRASCurrentLanguageProcModel : BaseInputModel
    {
    }

    [SignalRCommand(Constants.DEBUG, Constants.RAS_CURRENT_LANGUAGE, typeof(DebugRASCurrentLanguageProc),
        typeof(DebugRASCurrentLanguageProcModel), APIVersion.v5
    )]
    public class DebugRASCurrentLanguageProc : BaseProcess<DebugRASCurrentLanguageProcModel>
    {
        public DebugRASCurrentLanguageProc(IContext context) : base(context)
        {
        }

#pragma warning disable PB010
        protected override object BeginProcess()
        {
            // Throws on every call, carrying AdminEngine_InvalidResult and the IDS_LOCALE resource
            // name, so BeginProcess never returns a value.
            var ex = new Core.Exceptions.RASException(Core.Exceptions.ErrorCode.AdminEngine_InvalidResult,
                                       ResourceName.IDS_LOCALE);
            throw ex;
        }
#pragma warning restore PB010
    }
}

/*
 * Switches a universal printing or scanning feature on or off for one server object. All four
 * parameters are mandatory: the object type, its numeric Id, a UnivPrintScanType value and the
 * Enable flag. BeginProcess passes them unchanged to
 * InvokeCommandProcessHelper.EnablePrintingScanning, which is created per process from the current
 * session. It returns null, so the command writes no output.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PrintingScanningProc
{
    public class InvokeEnablePrintingScanningProcModel : BaseInputModel
    {
        [System.Management.Automation.Parameter(Mandatory = true)]
        public PrintingScanningServerObjType ObjType { get; set; }

        [System.Management.Automation.Parameter(Mandatory = true)]
        public System.UInt32 Id { get; set; }

        [System.Management.Automation.Parameter(Mandatory = true)]
        public UnivPrintScanType Type { get; set; }

        /// <summary>
        /// This is a plain bool, not a switch, so the caller must pass true or false explicitly.
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = true)]
        public bool Enable { get; set; }
    }

    [SignalRCommand(Verbs.Invoke, Nouns.EnablePrintingScanning, typeof(InvokeEnablePrintingScanningProc), typeof(InvokeEnablePrintingScanningProcModel), APIVersion.v5)]
    public class InvokeEnablePrintingScanningProc : BaseProcess<InvokeEnablePrintingScanningProcModel>
    {
        private readonly InvokeCommandProcessHelper InvokeCommandProcessHelper;

        public InvokeEnablePrintingScanningProc(Context context) : base(context)
        {
            InvokeCommandProcessHelper = new InvokeCommandProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// processing for invoking command / powershell cmdlet 'EnablePrintingScanning'
        /// </summary>
        /// <returns></returns>
        protected override object BeginProcess()
        {
            InvokeCommandProcessHelper.EnablePrintingScanning(InputModel.ObjType, InputModel.Id, InputModel.Type, InputModel.Enable);
            return null;
        }
    }
}

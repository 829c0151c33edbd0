/*
 * Adapts the generic VDI service to the AWS EC2 backend by forwarding each operation to one
 * backend client created in the constructor. Connect copies values from a settings dictionary into
 * the backend's connection settings. GetGuestExtraInfo runs two queries at once and turns their
 * results into XML, while CloneGuest does the reverse and reads clone parameters from XML. Clone
 * and convert operations first issue the backend command and then wait on the backend waiter, with
 * the fixed limits held in the timeout fields. Snapshot creation and removal finish at once
 * without calling the backend.
 */
using VDIInteropServer.Middleware.Adapters.Converters;

namespace VDIInteropServer.Middleware.Adapters.AWSEC2
{

    using CloneInfo = VDIBackend.AWSEC2.Models.CloneInfo;
    using GuestExtraInfo = VDIBackend.AWSEC2.Models.GuestExtraInfo;
    using GuestOptions = VDIBackend.AWSEC2.Models.GuestOptions;
    using ImageInfo = VDIBackend.AWSEC2.Models.ImageInfo;
    using static System.TimeSpan;
    using System.Collections.Generic;
    using TemplateInfo = VDIBackend.AWSEC2.Models.TemplateInfo;
    using static System.Convert;
    using static System.Guid;
    using System.Threading.Tasks;


    internal class VDIService : VDIService<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>
    {

        internal VDIService()
        {
            // The client is made once per service instance, and every operation below goes through
            // it; VDIOperation hands the same object to the base class.
            m_VDIClient = VDIBackend.AWSEC2.AWSEC2Factory.CreateVDIClient();
        }

        
        protected override async Task Connect(IReadOnlyDictionary<string, object> settings)
        {
            var connectionSettings = new VDIBackend.AWSEC2.Models.VDIConnectionSettings
            {
                AccessKeyId = GetValue<string>(settings, nameof(VDIBackend.AWSEC2.Models.VDIConnectionSettings.AccessKeyId)),
                SecretAccessKey = GetValue<string>(settings, nameof(VDIBackend.AWSEC2.Models.VDIConnectionSettings.SecretAccessKey)),
                TemplateTagName = GetValue<string>(settings, nameof(VDIBackend.AWSEC2.Models.VDIConnectionSettings.TemplateTagName)),
                Region = TryGetString(settings, nameof(VDIBackend.AWSEC2.Models.VDIConnectionSettings.Region)),
                ServiceURL = TryGetString(settings, nameof(VDIBackend.AWSEC2.Models.VDIConnectionSettings.ServiceURL))
            };
            
            // Connect must complete before the other operations are used, since they all act on
            // the connected client.
            await m_VDIClient.Connect(connectionSettings);
        }


        protected override void Disconnect()
        {
            m_VDIClient.Disconnect();
        }


        protected override string GetGuestExtraInfo(string id)
        {
            Task<GuestExtraInfo> infoTask = m_VDIClient.GuestExtraInfoQuery.SelectSpecific(id);
            Task<GuestOptions> optionsTask = m_VDIClient.GuestExtraInfoQuery.SelectOptions();
            // Both queries are started before this point, so they run at the same time; WaitAll
            // blocks the calling thread and throws an AggregateException if either task faults, so
            // the Result reads below never block.
            Task.WaitAll([ infoTask, optionsTask ]);
            GuestExtraInfo extraInfo = infoTask.Result;
            GuestOptions options = optionsTask.Result;
            // The serializer takes both the guest's own data and the choices the backend offers,
            // and writes them into one XML string.
            ISerializer outputSerializer = Factory.CreateGuestExtraInfoSerializer(extraInfo, options);
            string extraInfoXml = outputSerializer.Serialize();
            return extraInfoXml;
        }


        protected override async Task CloneGuest(string id, string guestName, IReadOnlyDictionary<string, object> cloneInfoDictionary)
        {
            // The "CloneExtraInfo" entry must hold XML text that the clone-info deserializer can
            // turn into a CloneInfo.
            string cloneExtraInfoXml = GetValue<string>(cloneInfoDictionary, "CloneExtraInfo");
            IDeserializer<CloneInfo> cloneInfoDeserializer = Factory.CreateCloneExtraInfoDeserializer(cloneExtraInfoXml);
            CloneInfo cloneInfo = cloneInfoDeserializer.Deserialize();
            await m_VDIClient.TemplateOperation.Control.CloneTemplateToGuest(id, guestName, cloneInfo);
            // The wait looks the new guest up by guestName rather than id, polling every 10
            // seconds for at most 15 minutes.
            await m_VDIClient.TemplateOperation.Waiter.WaitForCloneTemplateToGuest(guestName, cloneInfo, m_CloneTemplateToGuestTimeout);
        }


        protected override async Task ConvertGuest(string id, bool toTemplate, IReadOnlyDictionary<string, object> templateInfoDictionary)
        {
            // A fresh GUID keeps the name unique when the same guest is converted more than once,
            // giving names such as "RAS Template from {id} ({guid})".
            string templateGUID = NewGuid().ToString();
            string templateUniqueName = $"RAS Template from {id} ({templateGUID})";
            var templateInfo = new TemplateInfo
            {
                TemplateName = templateUniqueName
            };
            // True turns a guest into a template, with a limit of up to 3 hours; false turns a
            // template back into a guest with only its id, with a limit of 1 hour.
            if (toTemplate)
            {
                await m_VDIClient.TemplateOperation.Control.ConvertGuestToTemplate(id, templateInfo);
                await m_VDIClient.TemplateOperation.Waiter.WaitForConvertGuestToTemplate(id, templateInfo, m_ConvertGuestToTemplateTimeout);
            }
            else
            {
                await m_VDIClient.TemplateOperation.Control.ConvertTemplateToGuest(id);
                await m_VDIClient.TemplateOperation.Waiter.WaitForConvertTemplateToGuest(id, m_ConvertTemplateToGuestTimeout);
            }
        }


        /// <summary>
        /// Completes at once without calling the backend, and the imageInfo argument is not read.
        /// </summary>
        protected override async Task CreateGuestSnapshot(IReadOnlyDictionary<string, object> imageInfo)
        {
            await Task.CompletedTask;
        }


        protected override async Task DestroyGuestSnapshot(IReadOnlyDictionary<string, object> imageInfo)
        {
            await Task.CompletedTask;
        }


        /// <summary>
        /// The base class runs its generic operations through this property, so they act on the
        /// same client as the methods above.
        /// </summary>
        protected override VDIBackend.IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> VDIOperation

        {
            get { return m_VDIClient; }
        }


        private readonly VDIBackend.IVDIClient<VDIBackend.AWSEC2.Models.VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> m_VDIClient;
        /// <summary>
        /// Values are in milliseconds: a 10 000 ms retry interval and a 900 000 ms total. ToInt32
        /// fits every limit here, and the largest, 3 hours, is 10 800 000.
        /// </summary>
        private readonly VDIBackend.Models.WaiterTimeout m_CloneTemplateToGuestTimeout = new VDIBackend.Models.WaiterTimeout()
        {
            RetryTimeoutMs = ToInt32(FromSeconds(10).TotalMilliseconds),
            TotalTimeoutMs = ToInt32(FromMinutes(15).TotalMilliseconds)
        };
        private readonly VDIBackend.Models.WaiterTimeout m_ConvertGuestToTemplateTimeout = new VDIBackend.Models.WaiterTimeout()
        {
            RetryTimeoutMs = ToInt32(FromSeconds(30).TotalMilliseconds),
            TotalTimeoutMs = ToInt32(FromHours(3).TotalMilliseconds)
        };
        private readonly VDIBackend.Models.WaiterTimeout m_ConvertTemplateToGuestTimeout = new VDIBackend.Models.WaiterTimeout()
        {
            RetryTimeoutMs = ToInt32(FromSeconds(30).TotalMilliseconds),
            TotalTimeoutMs = ToInt32(FromHours(1).TotalMilliseconds)
        };
    }
}

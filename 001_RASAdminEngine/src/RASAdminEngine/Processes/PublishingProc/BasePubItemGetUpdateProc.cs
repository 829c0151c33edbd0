/*
 * Fetches published items and runs a per-item hook on them; it serves as the shared base for get,
 * set and remove processes. BeginProcess first settles the site (0 becomes the session's current
 * site) and the folder, then builds a candidate list from one of three parameter sets: a name
 * filter within the folder, a single id, or an item passed in by the caller. Each candidate gets
 * the web-console icon flag where needed and is handed to SubProcess. If SubProcess throws, the
 * item being processed is unlocked when locking was requested, and the exception is rethrown. The
 * result is null when nothing was found, the bare item when exactly one matches the requested
 * type, and the whole list otherwise.
 */
using System;
using System.Collections.Generic;

using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.PublishingProc
{
    public abstract class BasePubItemGetUpdateProc<TInputModel> : RASAdminEngine.Core.Process.BaseProcess<TInputModel> where TInputModel : BasePubItemGetUpdateProcModel
    {
        /// <summary>
        /// Built from the current session in the constructor and used both here and by subclasses
        /// for fetching, unlocking and deleting.
        /// </summary>
        protected RASAdminEngine.Core.Process.PubProcessHelper PubProcessHelper { get; set; }
        /// <summary>
        /// Forwarded only by the Id parameter set, as the last argument of GetPubObjByID.
        /// </summary>
        private readonly bool isUpdateProc;

        public BasePubItemGetUpdateProc(RASAdminEngine.Core.Context context, bool bForUpdate = false) : base(context)
        {
            PubProcessHelper = new Core.Process.PubProcessHelper(CurrentSession);
            isUpdateProc = bForUpdate;
        }

        /// <summary>
        /// Per-item hook called for every collected item; the default does nothing, so the base
        /// alone just returns what it found.
        /// </summary>
        protected virtual void SubProcess(PubItem model, bool APLock) { }

        protected override object BeginProcess()
        {
            PubItem parentFolder = null;
            if (InputModel.PubParent != null)
            {
                parentFolder = InputModel.PubParent;
            }
            List<PubItem> list = null;
            // A site of 0 means none was given; the resolved id is written back into InputModel,
            // so every later call in this method uses it.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            uint anyFolder = InputModel.PubAnyFolder;
            // A given parent folder wins over PubAnyFolder; for example, a parent with Id 7 yields
            // folder 7 whatever PubAnyFolder holds.
            uint pubFolder = parentFolder != null ? parentFolder.Id : anyFolder;
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Name:
                    // A missing name is passed on as an empty filter string rather than null.
                    string name_filter = "";
                    if (InputModel.m_Name != null)
                        name_filter = InputModel.m_Name;

                    list = PubProcessHelper.GetListOfPubObj(pubFolder, name_filter, InputModel.PubType, InputModel.SiteId, InputModel.bLock);
                    break;

                case ParameterSet.Id:
                    // Locking is requested when either bLock or APLock is set.
                    PubItem pubItem = PubProcessHelper.GetPubObjByID(
                        InputModel.m_Id,
                        InputModel.PubType,
                        InputModel.SiteId,
                        InputModel.bLock || InputModel.APLock,
                        isUpdateProc);

                    // A null lookup leaves list null, which makes the method return null below.
                    if (pubItem != null)
                        list = new List<PubItem> { pubItem };
                    break;

                case ParameterSet.InputObject:
                    if (InputModel.m_InputObject != null)
                    {
                        list = new List<PubItem>();
                        // A type mismatch only logs a warning and leaves the list empty, so the
                        // call returns null instead of throwing.
                        if (InputModel.PubType == Core.RASPubObject.Any ||
                            (InputModel.m_InputObject.Type == InputModel.PubType))
                        {
                            // With bLock set, the item is fetched again by id with locking on, and
                            // the fetched copy replaces m_InputObject; if that fetch gives null,
                            // the item is dropped.
                            if (InputModel.bLock)
                                InputModel.m_InputObject = PubProcessHelper.GetPubObjByID(InputModel.m_InputObject.Id, InputModel.PubType, InputModel.SiteId, true, false);
                            if (InputModel.m_InputObject != null)
                                list.Add(InputModel.m_InputObject);
                        }
                        else
                        {
                            CurrentSession.Log("Skipping Published item " +
                                " Name:" + InputModel.m_InputObject.Name +
                                " ID:" + InputModel.m_InputObject.Id.ToString() + " - Invalid Type", LogLevel.Warning);
                        }
                    }
                    break;

                default:
                    throw new RASOperationException(
                        Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument,
                        Core.ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // When nothing is found, the method returns null, not an empty list.
            if (list == null || list.Count == 0)
                return null;

            foreach (PubItem publishedObject in list)
            {
                if (PEContext.LogonType == LogonType.WebConsole)
                {
                    publishedObject.bExposeIconIds = true;
                }
                try
                {
                    SubProcess(publishedObject, InputModel.APLock);
                }
                catch
                {
                    // Only the item whose SubProcess threw is unlocked here; the bare throw keeps
                    // the original exception and stack.
                    if (InputModel.bLock || InputModel.APLock)
                        PubProcessHelper.UnlockObj(publishedObject);
                    throw;
                }
            }

            // A single result is returned unwrapped, after a second type check; the error message
            // carries m_Id whichever parameter set was used.
            if (list.Count == 1)
            {
                if (list[0].Type == InputModel.PubType ||
                    InputModel.PubType == Core.RASPubObject.Any)
                {
                    return list[0];
                }
                else
                {
                    throw new RASOperationExceptionWithParams(
                        Core.Exceptions.ErrorCode.AdminEngine_InvalidType,
                        Core.ResourceName.IDS_WRONG_TYPE_OF_PUBLISHED_ITEM_WITH_ID,
                        new object[] { InputModel.m_Id });
                }
            }
            return list;
        }
    }
}

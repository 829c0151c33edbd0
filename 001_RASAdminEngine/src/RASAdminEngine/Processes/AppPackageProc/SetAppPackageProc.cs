/*
 * Set-AppPackage selects one app package by name and optional site, by id, or by a piped object,
 * and applies changes through the SetListObjProc base with RASObject.AppPackage. UpdateObject
 * copies only the supplied values onto the package: a non-empty DisplayName, Enabled when given,
 * and the TagId1 to TagId3 switches that add or remove tag ids 1, 2 and 3 in TagIds. Any value
 * left null keeps the package's current setting.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections.Generic;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class SetAppPackageProcModel : ListObjInputModel<AppPackage>
    {
        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameName, Position = 0)]
        [RASOptions(ObjectSelector = true), ValidateLength]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSetNameName, Position = 1)]
        [RASOptions(ObjectSelector = true), ValidateRange]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameId, Position = 0)]
        [RASOptions(ObjectSelector = true), ValidateRange]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Hides the base InputObject; the value is kept in m_InputObject and cast back to
        /// AppPackage on read.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameInput, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new AppPackage InputObject
        {
            get { return (AppPackage)m_InputObject; }
            set { m_InputObject = value; }
        }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false), ValidateLength]
        public string DisplayName { get; set; }

        /// <summary>
        /// true adds tag id 1 to the package, false removes it, null leaves it; TagId2 and TagId3
        /// do the same for ids 2 and 3.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? TagId1 { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TagId2 { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TagId3 { get; set; }


        /// <summary>
        /// Adding an id already present or removing one that is absent does nothing; e.g. TagIds
        /// [1,3] with value true for 2 gives [1,3,2], then false for 1 gives [3,2].
        /// </summary>
        private void UpdateTagId(List<uint> tagIds, uint tagId, bool value)
        {
            if (value)
            {
                if (!tagIds.Contains(tagId)) tagIds.Add(tagId);
            }
            else
            {
                if (tagIds.Contains(tagId)) tagIds.Remove(tagId);
            }
        }

        /// <summary>
        /// Returns false only for a null model; an empty DisplayName cannot blank the existing
        /// name.
        /// </summary>
        public override bool UpdateObject(AppPackage model)
        {
            if (model == null) return false;

            if (!string.IsNullOrEmpty(DisplayName)) model.DisplayName = DisplayName;
            model.Enabled = Enabled ?? model.Enabled;
            if (TagId1 != null) UpdateTagId(model.TagIds, 1, (bool)TagId1);
            if (TagId2 != null) UpdateTagId(model.TagIds, 2, (bool)TagId2);
            if (TagId3 != null) UpdateTagId(model.TagIds, 3, (bool)TagId3);
            return true;
        }
    }

    [SignalRCommand("Set", "AppPackage", typeof(SetAppPackageProc), typeof(SetAppPackageProcModel), APIVersion.v5)]
    public class SetAppPackageProc : SetListObjProc<SetAppPackageProcModel, AppPackage>
    {
        public SetAppPackageProc(RASAdminEngine.Core.Context context) :
            base(context, RASObject.AppPackage)
        {
        }
    }
}

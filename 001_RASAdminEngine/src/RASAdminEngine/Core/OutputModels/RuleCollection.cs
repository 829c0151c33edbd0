/*
 * Holds an ordered list of rules of one type, each with a unique Id and a Priority equal to its
 * position. Ids come from a counter that is also stored. AddRule appends at the lowest priority,
 * and RemoveRule closes the gap it leaves. Serialize stores the counter as NextID alongside the
 * rule list.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    [RASGenerate]
    public class RuleCollection<T> : RASBaseGenericObj where T : RASBaseObjWithPriority
    {
        internal uint LastId { get; set; }
        public List<T> Rules{ get; internal set; }
        public RuleCollection() {
            Rules = new List<T>();
        }
        #region internal function
        internal void AddRule(T rule)
        {
            // Pre-increment: with LastId 0 the first rule gets Id 1. Ids are not reused after
            // RemoveRule, since the counter is never lowered there.
            rule.Id = ++LastId;
            // Priority is the count before adding, so with three rules (priorities 0,1,2) the new
            // one gets 3.
            rule.Priority = (uint)Rules.Count;
            Rules.Add(rule);
               
        }
        internal T GetRule(uint ruleId)
        {
            // SingleOrDefault throws if two rules share an Id; a missing Id becomes the
            // not-in-list exception below.
            var res = Rules.Where(x => x.Id == ruleId).SingleOrDefault();
            if (res == null)
                throw new RASOperationException(Exceptions.ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            return res;
        }

        internal void RemoveRule(uint ruleId)
        {
            var rule = GetRule(ruleId);
            Rules.Remove(rule);

            // Shifts later rules up one place. Example: priorities 0,1,2,3, remove the rule at 1,
            // and the rest become 0,1,2.
            foreach (var r in Rules)
                if (r.Priority > rule.Priority)
                    r.Priority--;
        }

        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // LastId is restored from NextID, so rules added after a load continue numbering from
            // the stored counter.
            LastId = RASSerialize.Property(LastId, bLoad, ref parentNode, "NextID", true);
            RASSerialize.List(Rules, bLoad, ref parentNode, "rules/item_0");
        }
        #endregion
    }
}

/*
 * Holds two thread-shared collections of locked objects, one of RASBaseObj and one of
 * RASBaseGenericObj, each guarded by locking on the list itself. The add methods insert an object
 * once, giving it a locked id, or swap in a newer instance of one already held. The get methods
 * either peek or take: with apLock true they leave entries in place, and with apLock false they
 * remove what they return, so a non-AP-lock read drains the store. A separate lock object is
 * handed out so callers can serialize AP-lock call sequences, and nothing in this class locks on
 * it.
 */
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Core
{
    public class LockedSettings : ILockedSettings
    {
        private readonly List<RASBaseObj> lockedBaseObjects;
        private readonly List<RASBaseGenericObj> lockedBaseGenericObjects;
        /// <summary>
        /// Never locked inside this class; GetAPLockCallSequence exposes it so that all callers
        /// share one monitor.
        /// </summary>
        private readonly Object apLockCallSequence;

        /// <summary>
        /// Plain auto-property with no synchronization and no effect on either list.
        /// </summary>
        public bool APLocked { get; set; }

        public LockedSettings()
        {
            lockedBaseObjects = new List<RASBaseObj>();
            lockedBaseGenericObjects = new List<RASBaseGenericObj>();
            apLockCallSequence = new object();
        }

        /// <summary>
        /// Membership is decided by the list's Contains, which uses the element type's equality.
        /// </summary>
        public void AddLockedBaseObj(RASBaseObj obj)
        {
            lock (lockedBaseObjects)
            {
                if (!lockedBaseObjects.Contains(obj))
                {
                    // The locked id is generated only on first insert, so a later replacement must
                    // carry the same id to be found by the FindIndex match below.
                    obj.GenerateLockedId();
                    lockedBaseObjects.Add(obj);
                }
                else // Replace existing Dirty one
                {
                    var index = lockedBaseObjects.FindIndex(listObj => (listObj.GetLockedId() == obj.GetLockedId() && listObj.GetUniqueObjectIdentifier() == obj.GetUniqueObjectIdentifier() && listObj.GetObjectId() == obj.GetObjectId()));
                    // If Contains matched but no entry agrees on locked id, unique identifier and
                    // object id, the call changes nothing.
                    if (index != -1)
                    {
                        lockedBaseObjects[index] = obj;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Returns the first entry whose unique identifier equals objTableID and whose object id
        /// equals objId, or null if none does.
        /// </summary>
        public RASBaseObj GetLockedBaseObj(bool apLock, RASObject objTableID, UInt32 objId)
        {
            RASBaseObj lockedBaseObj = null;

            lock (lockedBaseObjects)
            {
                int i = 0;

                for (; i < lockedBaseObjects.Count; i++)
                {
                    // An objId of 0 never matches, so a zero id always returns null.
                    if ((lockedBaseObjects[i].GetUniqueObjectIdentifier() == (uint)objTableID) && (objId != 0) && (lockedBaseObjects[i].GetObjectId() == objId))
                    {
                        lockedBaseObj = lockedBaseObjects[i];
                        break;
                    }
                }

                // i still indexes the found entry because the loop broke on it. Removal happens
                // only for a hit, and only when apLock is false.
                if (lockedBaseObj != null && !apLock)
                {
                    lockedBaseObjects.RemoveAt(i);
                }
            }

            return lockedBaseObj;
        }

        public void AddLockedBaseGenericObj(RASBaseGenericObj obj)
        {
            lock (lockedBaseGenericObjects)
            {
                if (!lockedBaseGenericObjects.Contains(obj))
                {
                    obj.GenerateLockedId();
                    lockedBaseGenericObjects.Add(obj);
                }
                else // Replace existing Dirty one
                {
                    // Same as for base objects, except that entries are matched by site id instead
                    // of object id.
                    var index = lockedBaseGenericObjects.FindIndex(listObj => (listObj.GetLockedId() == obj.GetLockedId() && listObj.GetUniqueObjectIdentifier() == obj.GetUniqueObjectIdentifier() && listObj.GetObjectSiteId() == obj.GetObjectSiteId()));
                    if (index != -1)
                    {
                        lockedBaseGenericObjects[index] = obj;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Unlike GetLockedBaseObj, a siteId of 0 can match here.
        /// </summary>
        public RASBaseGenericObj GetLockedBaseGenericObj(bool apLock, uint UniqueObjIdentifier, uint siteId)
        {
            RASBaseGenericObj lockedBaseGenericObj = null;

            lock (lockedBaseGenericObjects)
            {
                int i = 0;

                for (; i < lockedBaseGenericObjects.Count; i++)
                {
                    if (lockedBaseGenericObjects[i].GetUniqueObjectIdentifier() == UniqueObjIdentifier && lockedBaseGenericObjects[i].GetObjectSiteId() == siteId)
                    {
                        lockedBaseGenericObj = lockedBaseGenericObjects[i];
                        break;
                    }
                }

                if (lockedBaseGenericObj != null && !apLock)
                {
                    lockedBaseGenericObjects.RemoveAt(i);
                }
            }

            return lockedBaseGenericObj;
        }

        public List<RASBaseObj> GetLockedBaseObjList(bool apLock)
        {
            lock (lockedBaseObjects)
            {
                // The copy is returned so callers can iterate it outside the lock, even after the
                // stored list is cleared.
                var copyList = new List<RASBaseObj>(lockedBaseObjects);

                if (!apLock)
                {
                    lockedBaseObjects.Clear();
                }

                return copyList;
            }
        }

        public List<RASBaseGenericObj> GetLockedBaseGenericObjList(bool apLock)
        {
            lock (lockedBaseGenericObjects)
            {
                var copyList = new List<RASBaseGenericObj>(lockedBaseGenericObjects);

                if (!apLock)
                {
                    lockedBaseGenericObjects.Clear();
                }

                return copyList;
            }
        }

        public object GetAPLockCallSequence()
        {
            return apLockCallSequence;
        }

        /// <summary>
        /// The two locks are taken one after the other, so the result is not a single atomic
        /// snapshot of both lists.
        /// </summary>
        public bool AreLockedObjsEmpty()
        {
            bool areEmpty = true;

            lock (lockedBaseObjects)
            {
                areEmpty &= (lockedBaseObjects.Count == 0);
            }

            lock (lockedBaseGenericObjects)
            {
                areEmpty &= (lockedBaseGenericObjects.Count == 0);
            }

            return areEmpty;
        }
    }
}

using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// ILockedSettings interface
    /// </summary>
    public interface ILockedSettings
    {
        /// <summary>
        /// APLocked
        /// </summary>
        bool APLocked { get; set; } 

        /// <summary>
        /// AddLockedBaseObj
        /// </summary>
        /// <param name="rasBaseObj">the RASBaseObj type</param>
        void AddLockedBaseObj(RASBaseObj rasBaseObj);

        /// <summary>
        /// GetLockedBaseObj
        /// </summary>
        /// <param name="apLock">true: auto publish is enabled, for modify methods</param>
        /// <param name="objTableID">object table identifier.</param>
        /// <param name="objId">identifer</param>
        /// <returns></returns>
        RASBaseObj GetLockedBaseObj(bool apLock,RASObject objTableID, uint objId);

        /// <summary>
        /// AddLockedBaseGenericObj
        /// </summary>
        /// <param name="rasBaseGenericObj">base generic object</param>
        void AddLockedBaseGenericObj(RASBaseGenericObj rasBaseGenericObj);

        /// <summary>
        /// GetLockedBaseGenericObj
        /// </summary>
        /// <param name="apLock"></param>
        /// <param name="UniqueObjIdentifier"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        RASBaseGenericObj GetLockedBaseGenericObj(bool apLock, uint UniqueObjIdentifier, uint siteId = 0);

        /// <summary>
        /// GetLockedBaseObjList
        /// </summary>
        /// <param name="apLock"></param>
        /// <returns></returns>
        List<RASBaseObj> GetLockedBaseObjList(bool apLock);

        /// <summary>
        /// GetLockedBaseGenericObjList
        /// </summary>
        /// <param name="apLock"></param>
        /// <returns></returns>
        List<RASBaseGenericObj> GetLockedBaseGenericObjList(bool apLock);

        /// <summary>
        /// GetAPLockCallSequence
        /// </summary>
        object GetAPLockCallSequence();

        /// <summary>
        /// Check if any object are there on TEMP Built-In DB table
        /// </summary>
        bool AreLockedObjsEmpty();
    }
}

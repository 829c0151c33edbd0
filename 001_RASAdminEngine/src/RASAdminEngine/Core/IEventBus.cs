using System;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// provides a mechanism for decoupled communication between different parts of a program . 
    /// </summary>
    public interface IEventBus
    {
        /// <summary>
        /// Publish an event
        /// </summary>
        /// <typeparam name="T">EVENT BASE type</typeparam>
        /// <param name="e">event object</param>
        void Publish<T>(T e) where T : EventBase;

        /// <summary>
        /// subscribe to action on an event
        /// </summary>
        /// <typeparam name="T">EVENT BASE type</typeparam>
        /// <param name="action">Action to pperform</param>
        void Subscribe<T>(Action<T> action) where T : EventBase;

        /// <summary>
        /// subscribe to action on an key
        /// </summary>
        /// <typeparam name="T">EVENT BASE type</typeparam>
        /// <param name="key">key identifier</param>
        /// <param name="action">Action to pperform</param>
        void Subscribe<T>(Type key, Action<T> action) where T : EventBase;

        /// <summary>
        /// unsubscribe to action
        /// </summary>
        /// <typeparam name="T">EVENT BASE type</typeparam>
        /// <param name="action">Action to pperform</param>
        void UnSubscribe<T>(Action<T> action) where T : EventBase;

        /// <summary>
        /// clear all inerneal cache
        /// </summary>
        void Clear();
    }
}

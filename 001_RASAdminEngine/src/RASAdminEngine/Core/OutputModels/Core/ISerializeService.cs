/*
 * Contract for reading and writing typed items as named child nodes of a TNode tree; node lookup
 * and creation take the parent by ref, so an implementation may replace it, and failOnNotFound
 * defaults to false.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.Core
{
    public interface ISerializeService<TNode>
    {
        object GetItem(TNode parentNode, Type itemType, string itemName, bool bDelNode, bool failOnNotFound = false);
        object DeserilizeItem(Type itemType, TNode token);
        void SetItem(TNode parentNode, Type itemType, string itemName, object item);
        void SerializeItem(TNode itemNode, object item);
        TNode GetAndCreateNode(string itemName, ref TNode parentNode, bool failOnNotFound = false);
        TNode GetNode(string itemName, ref TNode parentNode, bool failOnNotFound = false);
        TNode CreateNode(string itemName, ref TNode jsonToken, bool removeIfExist = false);
    }
}

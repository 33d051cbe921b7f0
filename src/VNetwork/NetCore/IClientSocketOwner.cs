/*
 * Lets a socket look up the parser, message type and callback registered for an id.
 */
using System;
using ProtoBuf;

namespace VNetwork.NetCore
{
    internal interface IClientSocketOwner
    {
        object GetNetMessageParserById(uint msgId);
        Type GetMessageTypeById(uint msgId);
        Action<object> GetNetMessageCallbackById(uint msgId);
    }
}

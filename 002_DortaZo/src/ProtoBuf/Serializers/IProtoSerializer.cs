/*
 * Contract for a serializer of one ExpectedType: Write sends a value to a ProtoWriter, and Read
 * takes a value plus ProtoReader and returns an object.
 */
using System;
using ProtoBuf.Meta;
namespace ProtoBuf.Serializers
{
    interface IProtoSerializer
    {
        Type ExpectedType { get; }
        void Write(object value, ProtoWriter dest);
        object Read(object value, ProtoReader source);
        bool RequiresOldValue { get; }
        bool ReturnsValue { get; }
    }
}

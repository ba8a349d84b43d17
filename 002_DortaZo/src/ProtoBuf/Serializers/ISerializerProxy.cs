/*
 * Exposes an IProtoSerializer through its Serializer property, for types holding one.
 */
namespace ProtoBuf.Serializers
{
    interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}

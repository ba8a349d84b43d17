/*
 * Extends IProtoSerializer with instance creation from a ProtoReader and with callbacks run on a
 * value for a given TypeModel.CallbackType and SerializationContext.
 */
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

namespace ProtoBuf.Serializers
{
    interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }
}

/*
 * Declares serialization enums and the extension interfaces IExtensible and IExtension. Each Begin
 * call on IExtension hands out a Stream that the matching End call takes back.
 */
using System;
using System.IO;

namespace ProtoBuf
{
    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        Group,
    }

    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }

    public interface IExtension
    {
        Stream BeginAppend();

        void EndAppend(Stream stream, bool commit);

        Stream BeginQuery();

        void EndQuery(Stream stream);

        int GetLength();
    }

    public enum ImplicitFields
    {
        None,
        AllPublic,
        AllFields,
    }

    /// <summary>
    /// Values are distinct powers of two, so options combine with |; for example, Packed | Required
    /// is 3.
    /// </summary>
    [Flags]
    public enum MemberSerializationOptions
    {
        None = 0,
        Packed = 1,
        Required = 2,
        AsReference = 4,
        DynamicType = 8,
        OverwriteList = 16,
        AsReferenceHasValue = 32,
    }
}

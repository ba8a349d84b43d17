/*
 * Protobuf-net message whose only data is a required token string. GetExtensionObject creates the
 * extension store lazily, and only when called with createIfMissing true; that store is where
 * unknown fields are kept.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"C2SMallCardRefreshMonthly")]
	public class C2SMallCardRefreshMonthly : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

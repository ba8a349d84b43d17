/*
 * Protobuf-net message with a repeated list of MallCardShow entries and a required bool isBuy.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"S2CMallCardRefreshMonthly")]
	public class S2CMallCardRefreshMonthly : IExtensible
	{
		/// <summary>
		/// Never null; when the list has zero entries, nothing is written for field 1.
		/// </summary>
		private readonly List<MallCardShow> _mallCard = new List<MallCardShow>();
		[ProtoMember(1, Name = @"mallCard", DataFormat = DataFormat.Default)]
		public List<MallCardShow> mallCard
		{
			get { return _mallCard; }
		}
		/// <summary>
		/// A bool goes out as a varint 0 or 1; because it is required, false is still written.
		/// </summary>
		private bool _isBuy;
		[ProtoMember(2, IsRequired = true, Name = @"isBuy", DataFormat = DataFormat.Default)]
		public bool isBuy
		{
			get { return _isBuy; }
			set { _isBuy = value; }
		}
		
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

/*
 * Protobuf-net message describing one entry of S2CUnlocking: a required string id, a required bool
 * switchFlag, and the required strings conditions and lockedTips.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"Unlocking")]
	public class Unlocking : IExtensible
	{
		/// <summary>
		/// This id is a string, not an int, unlike the id fields in ChangeItem or GameTowerData.
		/// </summary>
		private string _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		private bool _switchFlag;
		[ProtoMember(2, IsRequired = true, Name = @"switchFlag", DataFormat = DataFormat.Default)]
		public bool switchFlag
		{
			get { return _switchFlag; }
			set { _switchFlag = value; }
		}
		/// <summary>
		/// conditions and lockedTips are kept as raw strings; this class neither parses nor checks
		/// them.
		/// </summary>
		private string _conditions;
		[ProtoMember(3, IsRequired = true, Name = @"conditions", DataFormat = DataFormat.Default)]
		public string conditions
		{
			get { return _conditions; }
			set { _conditions = value; }
		}
		private string _lockedTips;
		[ProtoMember(4, IsRequired = true, Name = @"lockedTips", DataFormat = DataFormat.Default)]
		public string lockedTips
		{
			get { return _lockedTips; }
			set { _lockedTips = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

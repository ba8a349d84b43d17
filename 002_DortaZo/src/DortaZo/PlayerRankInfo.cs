/*
 * Carries one ranking row as a protobuf-net message whose seven members are matched on the wire by
 * tag numbers 1 to 7. Renaming a property leaves the wire format unchanged. Changing or reusing a
 * tag breaks reading data written by the other side.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One row of the player ranking.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PlayerRankInfo")]
	public class PlayerRankInfo : IExtensible
	{
		private string _playId;
		[ProtoMember(1, IsRequired = true, Name = @"playId", DataFormat = DataFormat.Default)]
		public string playId
		{
			get { return _playId; }
			set { _playId = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level;
		/// <summary>
		/// Because level is required, it is written even when it is 0. Level 5 becomes tag byte
		/// 0x18 (field 3, varint) followed by 0x05. Under TwosComplement, any negative value takes
		/// ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _trophy;
		[ProtoMember(4, IsRequired = true, Name = @"trophy", DataFormat = DataFormat.TwosComplement)]
		public int trophy
		{
			get { return _trophy; }
			set { _trophy = value; }
		}
		private string _familyName;
		[ProtoMember(5, IsRequired = true, Name = @"familyName", DataFormat = DataFormat.Default)]
		public string familyName
		{
			get { return _familyName; }
			set { _familyName = value; }
		}
		private int _lastRanking;
		[ProtoMember(6, IsRequired = true, Name = @"lastRanking", DataFormat = DataFormat.TwosComplement)]
		public int lastRanking
		{
			get { return _lastRanking; }
			set { _lastRanking = value; }
		}
		private int _iconId;
		[ProtoMember(7, IsRequired = true, Name = @"iconId", DataFormat = DataFormat.TwosComplement)]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		/// <summary>
		/// Keeps fields whose tags this class does not declare, so a read-then-write round trip
		/// passes them on. GetExtensionObject creates this object only when createIfMissing is
		/// true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

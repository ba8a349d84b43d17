/*
 * Holds two required int counts: onlineNum under tag 1 and memberNum under tag 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Online and total member counts of the guild.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildOnline")]
	public class S2CGuildOnline : IExtensible
	{
		private int _onlineNum;
		/// <summary>
		/// Both counts are written even at 0. For example, 3 online out of 20 members encodes as
		/// 0x08 0x03 0x10 0x14. Nothing here checks that onlineNum stays at or below memberNum.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"onlineNum", DataFormat = DataFormat.TwosComplement)]
		public int onlineNum
		{
			get { return _onlineNum; }
			set { _onlineNum = value; }
		}
		private int _memberNum;
		[ProtoMember(2, IsRequired = true, Name = @"memberNum", DataFormat = DataFormat.TwosComplement)]
		public int memberNum
		{
			get { return _memberNum; }
			set { _memberNum = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

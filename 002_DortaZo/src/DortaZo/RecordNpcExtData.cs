/*
 * Holds the per-NPC counters of a battle-record fighter as seven required int fields, tags 1 to 7,
 * all varint-encoded. RecordUserData carries it as its optional npcext member.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Profile values of an NPC fighter in a battle record.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"RecordNpcExtData")]
	public class RecordNpcExtData : IExtensible
	{
		private int _heroid;
		/// <summary>
		/// Every field here is required, so each one is written even at 0. For example, a winnum of
		/// 0 still emits 0x20 0x00, so this message is never empty on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"heroid", DataFormat = DataFormat.TwosComplement)]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private int _cartnum;
		[ProtoMember(2, IsRequired = true, Name = @"cartnum", DataFormat = DataFormat.TwosComplement)]
		public int cartnum
		{
			get { return _cartnum; }
			set { _cartnum = value; }
		}
		private int _donatenum;
		[ProtoMember(3, IsRequired = true, Name = @"donatenum", DataFormat = DataFormat.TwosComplement)]
		public int donatenum
		{
			get { return _donatenum; }
			set { _donatenum = value; }
		}
		private int _winnum;
		[ProtoMember(4, IsRequired = true, Name = @"winnum", DataFormat = DataFormat.TwosComplement)]
		public int winnum
		{
			get { return _winnum; }
			set { _winnum = value; }
		}
		private int _threestars;
		[ProtoMember(5, IsRequired = true, Name = @"threestars", DataFormat = DataFormat.TwosComplement)]
		public int threestars
		{
			get { return _threestars; }
			set { _threestars = value; }
		}
		private int _trophymax;
		[ProtoMember(6, IsRequired = true, Name = @"trophymax", DataFormat = DataFormat.TwosComplement)]
		public int trophymax
		{
			get { return _trophymax; }
			set { _trophymax = value; }
		}
		private int _cardid;
		/// <summary>
		/// cardid sits at tag 7, with tag byte 0x38. Any added field needs a tag other than 1 to 7,
		/// or it would clash with the existing members.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"cardid", DataFormat = DataFormat.TwosComplement)]
		public int cardid
		{
			get { return _cardid; }
			set { _cardid = value; }
		}
		/// <summary>
		/// Keeps unknown tagged fields so they survive a read-then-write round trip; it is created
		/// only on request.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
